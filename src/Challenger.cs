/*
 * Drives an opponent forward with tiered acceleration while play is on, parks it a set distance
 * ahead of the player before the race, and steers it back inside a lateral band. Speed and its
 * multiplier are static, so all instances share them, and Start resets both. Touching an object
 * tagged Player tells that object to crash.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class Challenger : MonoBehaviour
{
    [NonSerialized]
    public static float challenger_speed = 1.2f;

    [NonSerialized]
    public static float acceleration = 1;

    public GameObject player;

    public GameObject challenger_object;

    public float acceleration_01;

    private float acceleration_02;

    private float acceleration_03;

    private float acceleration_04;

    public float speed_top;

    private float left_limit;

    private float right_limit;

    private float distance;

    public Challenger()
    {
        acceleration_01 = 1;
        acceleration_02 = 1;
        acceleration_03 = 1;
        acceleration_04 = 1;
        speed_top = 20;
        left_limit = 0.32f;
        right_limit = 2.91f;
        distance = 4;
    }

    public virtual void Start()
    {
        challenger_object = GameObject.Find("Challenger_Object");
        this.player = GameObject.Find("Player");
        challenger_speed = 4;
        acceleration = 1;
        // Unity's integer Random.Range excludes the upper bound, so distance is 2 or 3.
        distance = Random.Range(2, 4);
        // Each tier gains half the previous tier's rate, so an acceleration_01 of 1 gives 1, 0.5,
        // 0.25 and 0.125 per second.
        acceleration_02 = acceleration_01 / 2;
        acceleration_03 = acceleration_02 / 2;
        acceleration_04 = acceleration_03 / 2;
    }

    public virtual void Update()
    {
        transform.Translate((Vector3.forward * challenger_speed) * acceleration * Time.deltaTime);
        if (Controller.canPlay)
        {
            // The tiers are [4,6), [6,8), [8,10) and [10,speed_top). With rates 1, 0.5, 0.25 and
            // 0.125, the climbs take 2, 4, 8 and 80 seconds to reach 20, and below 4 nothing is
            // added.
            if (!(challenger_speed < 4) && !(challenger_speed >= 6))
                challenger_speed += acceleration_01 * Time.deltaTime;
            if (!(challenger_speed < 6) && !(challenger_speed >= 8))
                challenger_speed += acceleration_02 * Time.deltaTime;
            if (!(challenger_speed < 8) && !(challenger_speed >= 10))
                challenger_speed += acceleration_03 * Time.deltaTime;
            if (!(challenger_speed < 10) && !(challenger_speed >= speed_top))
                challenger_speed += acceleration_04 * Time.deltaTime;
            if (!(acceleration >= 2))
                acceleration += 1 * Time.deltaTime;
        }
        // Before the race, with neither a crash nor a finish, speed stays at its start values and
        // the opponent is kept distance ahead of the player.
        if (!Controller.canPlay && !Player_Handle.crashed && !Controller.finished)
        {
            challenger_speed = 4;
            acceleration = 1;
            Vector3 position = transform.position;
            position.z = player.transform.position.z + distance;
            transform.position = position;
        }
        if (!(transform.position.x <= right_limit))
        {
            Vector3 position = transform.position;
            position.x = transform.position.x - 2 * Time.deltaTime;
            transform.position = position;
        }
        if (!(transform.position.x >= left_limit))
        {
            Vector3 position = transform.position;
            position.x = transform.position.x + 2 * Time.deltaTime;
            transform.position = position;
        }
        // Above 2.91 both this check and the first one apply, so the opponent drifts back left at
        // 3.4 units per second.
        if (!(transform.position.x <= 2.679f))
        {
            Vector3 position = transform.position;
            position.x = transform.position.x - 1.4f * Time.deltaTime;
            transform.position = position;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
            challenger_object.animation.Play("Player_01_Crash");
        }
    }

    public virtual void Main()
    {
    }
}
