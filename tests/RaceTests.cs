/*
 * These tests check the rival's hold before the race, its speed bands, its drift back into the
 * lane, the crash it causes on touching the rider, and the win and lose finishes. They run the
 * frame loop for set times and then read the static race state and the objects in the scene. Each
 * test starts with Scene.New and adds the rider or rival it needs. Delays are given in Engine.Run
 * seconds, with one frame every 0.02 s.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Puts the player object at z 5 and the rival at the given x at z 0, behind it.
    /// </summary>
    static Challenger RivalBehind(float x)
    {
        Scene.New();
        new GameObject("Player").transform.position = new Vector3(0, 0, 5);
        Challenger rival = Scene.Rival();
        rival.transform.position = new Vector3(x, 0, 0);
        return rival;
    }

    [Fact]
    public void TheRivalIsHeldTwoOrThreeAheadAtSpeedFourBeforeTheRace()
    {
        Challenger rival = RivalBehind(1);
        Engine.Run(1);
        float ahead = rival.transform.position.z - 5;
        // The rival may be either 2 or 3 ahead, to within a thousandth.
        Assert.True(System.Math.Abs(ahead - 2) < 1e-3 || System.Math.Abs(ahead - 3) < 1e-3);
        Assert.Equal(4, Challenger.challenger_speed);
    }

    [Fact]
    public void TheRivalsBandsHalveTheRateAndItsMultiplierClimbsToTwo()
    {
        RivalBehind(1);
        Controller.canPlay = true;
        // These are the band starts and their climb per second. Half a second adds half the rate,
        // so a speed of 6 ends at 6.25 and a speed of 20 stays at 20.
        float[] from = { 4, 6, 8, 10, 20 }, rates = { 1, 0.5f, 0.25f, 0.125f, 0 };
        for (int band = 0; band < from.Length; band++)
        {
            Challenger.challenger_speed = from[band];
            Engine.Run(0.5f);
            Assert.Equal(from[band] + rates[band] / 2, Challenger.challenger_speed, 3);
        }
        Assert.InRange(Challenger.acceleration, 2, 2.02f);
    }

    [Fact]
    public void TheRivalDriftsBackInsideItsLaneLimits()
    {
        Challenger rival = RivalBehind(0);
        // Run rounds seconds to frames, so 0.1 s is five frames and 0.06 s is three. The expected
        // x values are those after five, five and three frames.
        Engine.Run(0.1f);
        Assert.Equal(0.2f, rival.transform.position.x, 3);
        rival.transform.position = new Vector3(4, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(3.66f, rival.transform.position.x, 3);
        rival.transform.position = new Vector3(2.8f, 0, 0);
        Engine.Run(0.06f);
        Assert.Equal(2.716f, rival.transform.position.x, 3);
    }

    [Fact]
    public void TouchingTheRiderCrashesItOnce()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        Challenger rival = Scene.Rival();
        Controller.canPlay = true;
        rider.transform.position = new Vector3(1, 0, 7);
        rival.OnTriggerEnter(rider.GetComponent<Collider>());
        Assert.False(Controller.canPlay);
        Assert.True(Player_Handle.crashed);
        Assert.False(rider.audio.isPlaying);
        Assert.Equal(7, GameObject.Find("effect_crash(Clone)").transform.position.z);
        Assert.Equal("Player_01_Crash", GameObject.Find("Player_Object_01").animation.playing);
        Assert.Equal("Player_01_Crash", GameObject.Find("Challenger_Object").animation.playing);
        Assert.Null(GameObject.Find("Player_Shadow"));
        // The restart table is due one second after the crash: it is absent after 45 frames and
        // shown after 5 more.
        Engine.Run(0.9f);
        Assert.False(Scene.Shown("scoretable_restart"));
        Engine.Run(0.1f);
        Assert.True(Scene.Shown("scoretable_restart"));
        // The first crash effect is removed so the test can see that the second trigger, arriving
        // with canPlay already false, makes none.
        Object.Destroy(GameObject.Find("effect_crash(Clone)"));
        rival.OnTriggerEnter(rider.GetComponent<Collider>());
        Assert.False(Scene.Shown("effect_crash"));
    }

    [Fact]
    public void ACrashAfterTheFinishShowsNoRestartTable()
    {
        Scene.New();
        Player_Handle rider = Scene.Rider();
        Controller.canPlay = true;
        // With finished set, the crash still sets crashed, but no restart table follows within 1.5
        // s.
        Controller.finished = true;
        rider.gameObject.SendMessage("Crash");
        Engine.Run(1.5f);
        Assert.True(Player_Handle.crashed);
        Assert.False(Scene.Shown("scoretable_restart"));
    }

    [Fact]
    public void AColliderWithAnotherTagCrashesNothing()
    {
        Scene.New();
        Scene.Rider();
        Challenger rival = Scene.Rival();
        Controller.canPlay = true;
        // The rival's own new collider keeps the default tag Untagged, so it does not count as the
        // rider.
        rival.OnTriggerEnter(rival.gameObject.AddComponent<Collider>());
        Assert.True(Controller.canPlay);
        Assert.False(Player_Handle.crashed);
        Assert.Null(GameObject.Find("Challenger_Object").animation.playing);
    }

    [Fact]
    public void WinningStopsTheRaceAndShowsTheNextTableAfterOneSecond()
    {
        // At level 12 a win still shows the next table and leaves the level at 12. The next test
        // shows that 13 is where the ending starts.
        Scene.New(level: 12);
        Player_Handle rider = Scene.Rider();
        Controller.canPlay = true;
        rider.gameObject.SendMessage("Finish_Win");
        Assert.False(Controller.canPlay);
        Assert.True(Controller.finished);
        Assert.False(rider.audio.isPlaying);
        Engine.Run(0.9f);
        Assert.False(Scene.Shown("scoretable_next"));
        Engine.Run(0.1f);
        Assert.True(Scene.Shown("scoretable_next"));
        Assert.Equal(12, Controller.level);
    }

    [Fact]
    public void WinningPastLevelTwelveShowsTheEndingAndGoesBackToLevelOne()
    {
        Scene.New(level: 13);
        Scene.Rider().gameObject.SendMessage("Finish_Win");
        Engine.Run(1);
        Assert.True(Scene.Shown("scoretable_ending"));
        Assert.False(Scene.Shown("scoretable_next"));
        Assert.Equal(1, Controller.level);
    }

    [Fact]
    public void LosingShowsTheRestartTable()
    {
        Scene.New();
        // Finish_Lose is sent without canPlay set, yet finished is still set and the restart table
        // still shows after one second.
        Scene.Rider().gameObject.SendMessage("Finish_Lose");
        Engine.Run(1);
        Assert.True(Controller.finished);
        Assert.True(Scene.Shown("scoretable_restart"));
    }
}
