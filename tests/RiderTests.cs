/*
 * These tests check the rider's script. They cover speed held at 4 before the start and its climb
 * in bands afterwards, steering from tilt, the lane limits, engine pitch, delayed scoring, and the
 * animation clips for accelerating and looking. Each test calls Scene.New and Scene.Rider and sets
 * the static race flags itself. It drives the script with Engine.Run or Engine.Frame and with
 * SendMessage, which calls the named method at once and takes the first step of any coroutine it
 * returns.
 */
using UnityEngine;
using Xunit;

public class RiderTests
{
    [Fact]
    public void SpeedStaysFourBeforeTheRaceThenClimbsAndMovesForward()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        // For character 1 the first band climbs 0.5 a second, against 0.8 for character 10 in the
        // next test. Moving from 4 up to 4.5 for a second carries the rider more than 4.2 along z.
        Engine.Run(1);
        Assert.Equal(4, Player_Handle.speed);
        float z = rider.transform.position.z;
        Controller.canPlay = true;
        Engine.Run(1);
        Assert.Equal(4.5f, Player_Handle.speed, 3);
        Assert.True(rider.transform.position.z > z + 4.2f);
    }

    [Fact]
    public void EachSpeedBandClimbsAtHalfTheRateBelowUpToTheCharactersTopSpeed()
    {
        Scene.New(player: 10);
        Scene.Rider();
        Controller.canPlay = true;
        // Half a second adds half the rate, so 6 ends at 6.2. From 14, character 10 no longer
        // climbs.
        float[] from = { 4, 6, 8, 10, 14 }, rates = { 0.8f, 0.4f, 0.2f, 0.1f, 0 };
        for (int band = 0; band < from.Length; band++)
        {
            Player_Handle.speed = from[band];
            Engine.Run(0.5f);
            Assert.Equal(from[band] + rates[band] / 2, Player_Handle.speed, 3);
        }
    }

    [Fact]
    public void TiltMovesAcrossAtFifteenPerUnitAndLeansTheRider()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        rider.transform.position = new Vector3(1, 0, 0);
        Controller.canPlay = true;
        // A tilt of -0.1 moves x by 15 × 0.1 = 1.5 in one second, from 1 to 2.5. It leans zRot
        // just past -8.9, and eulerAngles.z reads this back within 0 to 360, as 360 + zRot.
        Input.acceleration = new Vector3(0, -0.1f, 0);
        Engine.Run(1);
        Assert.Equal(2.5f, rider.transform.position.x, 3);
        Assert.InRange(rider.zRot, -9, -8.9f);
        Assert.Equal(360 + rider.zRot, rider.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void XIsKeptATenthInsideTheLaneLimits()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        rider.transform.position = new Vector3(5, 0, 0);
        // A single frame brings an x outside the lane back inside: 5 becomes 3.028 and -1 becomes
        // 0.304.
        Engine.Frame();
        Assert.Equal(3.028f, rider.transform.position.x, 3);
        rider.transform.position = new Vector3(-1, 0, 0);
        Engine.Frame();
        Assert.Equal(0.304f, rider.transform.position.x, 3);
    }

    [Fact]
    public void EnginePitchFollowsSpeedFromFourAndIsCappedAtEight()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        // Speed is set before a single frame, so each pitch is read after one Update at that
        // speed: 3 gives 0.6, 5 gives 0.5 and 9 gives 0.8.
        float[] speeds = { 3, 5, 9 }, pitches = { 0.6f, 0.5f, 0.8f };
        for (int i = 0; i < speeds.Length; i++)
        {
            Player_Handle.speed = speeds[i];
            Engine.Frame();
            Assert.Equal(pitches[i], rider.audio.pitch, 3);
        }
    }

    [Fact]
    public void ScoreAndSurpassAddAHundredTimesTheMultiplierAfterHalfASecond()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        Controller.canPlay = true;
        // With times at 3, one Score is worth 300. It lands between 0.4 s and 0.5 s after the
        // message, and Surpass then adds the same amount again.
        Controller.times = 3;
        rider.gameObject.SendMessage("Score");
        Assert.True(Scene.Shown("score_medium"));
        Engine.Run(0.4f);
        Assert.Equal(0, Controller.score);
        Engine.Run(0.1f);
        Assert.Equal(300, Controller.score);
        rider.gameObject.SendMessage("Surpass");
        Engine.Run(0.5f);
        Assert.Equal(600, Controller.score);
    }

    [Fact]
    public void NoScoreWhenTheRaceIsOffOrTheRiderCrashed()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        // Score is sent while canPlay is false, and Surpass after crashed is set. Neither adds
        // points or shows the medium score prefab.
        rider.gameObject.SendMessage("Score");
        Controller.canPlay = true;
        Player_Handle.crashed = true;
        rider.gameObject.SendMessage("Surpass");
        Engine.Run(0.5f);
        Assert.Equal(0, Controller.score);
        Assert.False(Scene.Shown("score_medium"));
    }

    [Fact]
    public void AccelerateWheeliesThenAcceleratesAfterFourSecondsUnlessLooking()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        Animation model = GameObject.Find("Player_Object_01").animation;
        Controller.canPlay = true;
        rider.gameObject.SendMessage("Accelerate");
        Assert.Equal("Player_01_Wheelie", model.playing);
        Assert.True(Player_Handle.wheelie);
        Engine.Run(4);
        Assert.Equal("Player_01_Accelerate", model.playing);
        rider.gameObject.SendMessage("NotAccelerate");
        Assert.Equal("Player_01_Run", model.playing);
        Assert.False(Player_Handle.wheelie);
        rider.gameObject.SendMessage("Accelerate");
        // Setting looking after the second Accelerate keeps the wheelie clip playing past four
        // seconds.
        rider.looking = true;
        Engine.Run(4);
        Assert.Equal("Player_01_Wheelie", model.playing);
    }

    [Fact]
    public void LookPlaysTheLookClipAtOneSecondThenAcceleratesAtTwo()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        Animation model = GameObject.Find("Player_Object_01").animation;
        Controller.canPlay = true;
        // Look sets looking at once. The look clip plays at one second, and the accelerate clip at
        // two, with looking cleared.
        rider.gameObject.SendMessage("Look");
        Assert.True(rider.looking);
        Engine.Run(1);
        Assert.Equal("Player_01_Look", model.playing);
        Engine.Run(1);
        Assert.Equal("Player_01_Accelerate", model.playing);
        Assert.False(rider.looking);
    }
}
