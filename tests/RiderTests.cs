using UnityEngine;
using Xunit;

public class RiderTests
{
    [Fact]
    public void SpeedStaysFourBeforeTheRaceThenClimbsAndMovesForward()
    {
        Scene.New();
        Player_Handle rider = Scene.Add<Player_Handle>("Player");
        rider.gameObject.AddComponent<AudioSource>();
        Engine.Run(1);
        Assert.Equal(4, Player_Handle.speed);
        float z = rider.transform.position.z;
        Controller.canPlay = true;
        Engine.Run(1);
        Assert.Equal(4.5f, Player_Handle.speed, 3);
        Assert.True(rider.transform.position.z > z + 4.2f);
    }
}
