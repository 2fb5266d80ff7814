/*
 * Runs the player's ride. Each frame it moves forward at a tiered speed, steers and leans from the
 * device tilt, sets engine pitch from speed and clamps the lateral position. Named handlers react
 * to finishing, scoring, overtaking, wheelies, looking back and crashing by switching animations,
 * sounds and score. Game state lives in static fields here and in Controller, and other scripts
 * share it; Challenger, for example, reads crashed.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Player_Handle : MonoBehaviour
{
    [NonSerialized]
    public static float speed = 4;

    [NonSerialized]
    public static float acceleration = 1;

    [NonSerialized]
    public static bool fall = false;

    [NonSerialized]
    public static bool crashed = false;

    public GameObject[] player;

    public GameObject player_Object;

    public GameObject scoretable_next;

    public GameObject scoretable_ending;

    public GameObject scoretable_restart;

    public GameObject shadow;

    public GameObject score_medium;

    public GameObject score_big;

    public AudioClip audio_finish;

    public AudioClip audio_jump;

    public AudioClip audio_land;

    public AudioClip audio_crash;

    public AudioClip audio_fall;

    public AudioClip audio_score;

    public AudioClip audio_surpass;

    public AudioClip audio_powerup;

    public GameObject effect_crash;

    [NonSerialized]
    public static bool jumping = false;

    [NonSerialized]
    public static bool crouching = false;

    /// <summary>
    /// Set during Look so that a pending Accelerate does not cross-fade to the accelerate
    /// animation.
    /// </summary>
    public bool looking;

    /// <summary>
    /// Current smoothed lean angle in degrees about z, eased toward the tilt target each frame.
    /// </summary>
    public float zRot;

    public float zRot2;

    public float side_limit_right;

    public float side_limit_left;

    public float acceleration_01;

    public float speed_top;

    private float acceleration_02;

    private float acceleration_03;

    private float acceleration_04;

    /// <summary>
    /// Set by Accelerate and cleared by NotAccelerate; Accelerate's delayed cross-fade runs only
    /// while it is still set.
    /// </summary>
    [NonSerialized]
    public static bool wheelie = false;

    public float wheelie_check;

    public Player_Handle()
    {
        side_limit_right = 3.128f;
        side_limit_left = 0.204f;
        acceleration_01 = 1;
        speed_top = 10;
        acceleration_02 = 1;
        acceleration_03 = 1;
        acceleration_04 = 1;
    }

    public virtual IEnumerator Start()
    {
        // After this wait the rider spawned by Player_Emitter already carries the name
        // Player_Object_01. Until then player_Object is null and Update runs before the tier rates
        // are set.
        yield return new WaitForSeconds(0.2f);
        player_Object = GameObject.Find("Player_Object_01");
        shadow = GameObject.Find("Player_Shadow");
        fall = false;
        crashed = false;
        jumping = false;
        speed = 4;
        // Riders 1 to 10 get a first-tier rate and a top speed that rise with the number; any
        // other value keeps the fields' current values.
        if (Controller.Player == 1)
        {
            acceleration_01 = 0.5f;
            speed_top = 11;
        }
        if (Controller.Player == 2)
        {
            acceleration_01 = 0.54f;
            speed_top = 11.6f;
        }
        if (Controller.Player == 3)
        {
            acceleration_01 = 0.58f;
            speed_top = 11.9f;
        }
        if (Controller.Player == 4)
        {
            acceleration_01 = 0.64f;
            speed_top = 12.2f;
        }
        if (Controller.Player == 5)
        {
            acceleration_01 = 0.68f;
            speed_top = 12.6f;
        }
        if (Controller.Player == 6)
        {
            acceleration_01 = 0.72f;
            speed_top = 12.8f;
        }
        if (Controller.Player == 7)
        {
            acceleration_01 = 0.74f;
            speed_top = 13;
        }
        if (Controller.Player == 8)
        {
            acceleration_01 = 0.76f;
            speed_top = 13.2f;
        }
        if (Controller.Player == 9)
        {
            acceleration_01 = 0.78f;
            speed_top = 13.6f;
        }
        if (Controller.Player == 10)
        {
            acceleration_01 = 0.8f;
            speed_top = 14;
        }
        // Each tier halves the previous rate. For rider 1 that gives 0.5, 0.25, 0.125 and 0.0625
        // per second, so 4 to 6 takes 4 s, 6 to 8 takes 8 s, 8 to 10 takes 16 s and 10 to 11 takes
        // 16 s.
        acceleration_02 = acceleration_01 / 2;
        acceleration_03 = acceleration_02 / 2;
        acceleration_04 = acceleration_03 / 2;
    }

    public virtual void Update()
    {
        if (!(crashed))
            transform.Translate((Vector3.forward * speed) * acceleration * Time.deltaTime);
        // After a crash the player only creeps forward at 0.2 units per second.
        if (crashed)
            transform.Translate(Vector3.forward * 0.2f * Time.deltaTime);
        // Engine pitch is 0.6 below speed 4 and speed × acceleration / 10 up to 8 (speed 6 gives
        // 0.6 at a multiplier of 1); from 8 on it is fixed at 0.8 × acceleration.
        if (!(speed < 4) && !(speed >= 8))
            ((AudioSource)GetComponent(typeof(AudioSource))).pitch = (speed * acceleration) / 10;
        if (!(speed < 8))
            ((AudioSource)GetComponent(typeof(AudioSource))).pitch = (8 * acceleration) / 10;
        if (!(speed >= 4))
            ((AudioSource)GetComponent(typeof(AudioSource))).pitch = 0.6f;
        if (Controller.canPlay)
        {
            if (!(speed < 4) && !(speed >= 6))
                speed += acceleration_01 * Time.deltaTime;
            if (!(speed < 6) && !(speed >= 8))
                speed += acceleration_02 * Time.deltaTime;
            if (!(speed < 8) && !(speed >= 10))
                speed += acceleration_03 * Time.deltaTime;
            if (!(speed < 10) && !(speed >= speed_top))
                speed += acceleration_04 * Time.deltaTime;
            if (!crashed && Controller.canPlay)
            {
                // Tilt steering: an accelerometer y of -0.5 moves the player 7.5 units per second
                // toward +x.
                float xPosition = transform.position.x + (-Input.acceleration.y * Time.deltaTime) * 15;
                transform.position = Vector3.Scale(transform.position, new Vector3(0, 1, 1)) + new Vector3(xPosition, 0, 0);
                float zRotation = Input.acceleration.y * 90;
                // Eases the lean toward the tilt angle by a fraction Time.deltaTime × 5 of the
                // gap, about 8% per frame at 60 fps, and then rebuilds the rotation with only this
                // z angle.
                zRot = Mathf.Lerp(zRot, zRotation, Time.deltaTime * 5f);
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, zRot));
            }
        }
        if (!(transform.position.x < side_limit_right))
        {
            float xPositionMax = side_limit_right - 0.1f;
            transform.position = Vector3.Scale(transform.position, new Vector3(0, 1, 1)) + new Vector3(xPositionMax, 0, 0);
        }
        if (!(transform.position.x > side_limit_left))
        {
            float xPositionMin = side_limit_left + 0.1f;
            transform.position = Vector3.Scale(transform.position, new Vector3(0, 1, 1)) + new Vector3(xPositionMin, 0, 0);
        }
    }

    public virtual IEnumerator Finish_Win()
    {
        Controller.canPlay = false;
        Controller.finished = true;
        audio.Stop();
        audio.PlayOneShot(audio_finish);
        yield return new WaitForSeconds(1);
        // Levels up to 12 lead to the next-level table; past 12 the level wraps to 1 and the
        // ending table is shown.
        if (Controller.level <= 12)
            Instantiate(scoretable_next);
        if (Controller.level > 12)
        {
            Controller.level = 1;
            Instantiate(scoretable_ending);
        }
    }

    public virtual IEnumerator Finish_Lose()
    {
        Controller.canPlay = false;
        Controller.finished = true;
        audio.Stop();
        audio.PlayOneShot(audio_finish);
        yield return new WaitForSeconds(1);
        Instantiate(scoretable_restart);
    }

    public virtual IEnumerator Score()
    {
        // The check runs only before the wait, so points are still added if play stops during the
        // half second. Each call adds 100 × Controller.times, for example 200 when times is 2.
        if (Controller.canPlay && !crashed)
        {
            audio.PlayOneShot(audio_score);
            Instantiate(score_medium);
            yield return new WaitForSeconds(0.5f);
            Controller.score += 100 * Controller.times;
        }
    }

    public virtual IEnumerator Surpass()
    {
        if (Controller.canPlay && !crashed)
        {
            audio.PlayOneShot(audio_surpass);
            Instantiate(score_medium);
            yield return new WaitForSeconds(0.5f);
            Controller.score += 100 * Controller.times;
        }
    }

    /// <summary>
    /// Each call starts its own 4-second timer, so an earlier call can still cross-fade after a
    /// later one has begun.
    /// </summary>
    public virtual IEnumerator Accelerate()
    {
        if (Controller.canPlay && !crashed)
        {
            // Plays the wheelie for 4 seconds, then returns to accelerating unless play stopped, a
            // crash happened, a look is running or NotAccelerate ended the wheelie.
            player_Object.animation.CrossFade("Player_01_Wheelie");
            wheelie = true;
            yield return new WaitForSeconds(4);
            if (Controller.canPlay && !crashed && !looking && wheelie)
                player_Object.animation.CrossFade("Player_01_Accelerate");
        }
    }

    public virtual void NotAccelerate()
    {
        if (Controller.canPlay && !crashed)
        {
            // Clearing the flag stops a pending Accelerate from switching to the accelerate
            // animation.
            wheelie = false;
            player_Object.animation.CrossFade("Player_01_Run");
        }
    }

    public virtual IEnumerator Look()
    {
        if (Controller.canPlay && !crashed)
        {
            looking = true;
            yield return new WaitForSeconds(1);
            if (Controller.canPlay && !crashed)
                player_Object.animation.CrossFade("Player_01_Look", 0.2f);
            yield return new WaitForSeconds(1);
            looking = false;
            if (Controller.canPlay && !crashed)
                player_Object.animation.CrossFade("Player_01_Accelerate", 0.2f);
        }
    }

    public virtual IEnumerator Crash()
    {
        // Guarded by canPlay, so a second crash, or a crash after a finish, does nothing. Turning
        // canPlay off stops speed growth here and in Challenger, and setting crashed switches
        // Update to the slow creep.
        if (Controller.canPlay)
        {
            GameObject effectObject = (GameObject)Instantiate(effect_crash);
            effectObject.transform.position = transform.position;
            Controller.canPlay = false;
            crashed = true;
            audio.Stop();
            audio.PlayOneShot(audio_crash);
            player_Object.animation.Play("Player_01_Crash");
            Object.Destroy(shadow);
            yield return new WaitForSeconds(1);
            if (!Controller.finished)
                Instantiate(scoretable_restart);
        }
    }

    public virtual void Main()
    {
    }
}
