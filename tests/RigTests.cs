using UnityEngine;
using Xunit;

public class RigTests
{
    /// <summary>
    /// Both up and forward must be left unchanged within 1e-4; two non-parallel fixed axes leave
    /// only the identity rotation, so this checks all three angles are zero.
    /// </summary>
    static bool Level(Transform t) => (t.rotation * Vector3.up - Vector3.up).magnitude < 1e-4 && (t.rotation * Vector3.forward - Vector3.forward).magnitude < 1e-4;

    [Fact]
    public void AHeldMousePullsTheCameraPointBackAndReleasingReturnsIt()
    {
        Scene.New();
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 0, 10);
        Camera_Point point = Scene.Add<Camera_Point>("Camera_Point", player.transform);
        // The point starts 0.6 in front of the player, which is the z the test expects it to
        // return to once the button is released.
        point.transform.localPosition = new Vector3(0, 0, 0.6f);
        Input.SetMouseButton(0, true);
        Engine.Run(3);
        // Three seconds of holding is expected to settle the point at a local z of -2, checked to
        // one decimal place.
        Assert.Equal(-2, point.transform.localPosition.z, 1);
        Input.SetMouseButton(0, false);
        Engine.Run(3);
        Assert.Equal(0.6f, point.transform.localPosition.z, 1);
    }

    [Fact]
    public void TheCameraHoldsXAtTwoAndFollowsAndFacesItsTargets()
    {
        Scene.New();
        new GameObject("Target_Y").transform.position = new Vector3(1, 0, 0);
        new GameObject("Target_X").transform.position = new Vector3(10, 5, 10);
        Camera_Lock_X camera = Scene.Add<Camera_Lock_X>("Camera");
        camera.transform.position = new Vector3(5, 1, 2);
        LookAt follower = Scene.Add<LookAt>("Follower");
        LookAt_Player_Object looker = Scene.Add<LookAt_Player_Object>("Looker");
        looker.transform.position = new Vector3(0, 5, 0);
        // The camera starts at x 5 and is expected to jump to x 2 within 0.1 s while keeping its y
        // and z.
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(2, 1, 2), camera.transform.position);
        Assert.Equal(0.4f, follower.transform.position.x, 3);
        // The looker and Target_X share a height of 5, so the direction to the target is (10, 0,
        // 10), which gives a yaw of 45 degrees and a pitch of 0.
        Assert.Equal(45, looker.transform.eulerAngles.y, 3);
        Assert.Equal(0, looker.transform.eulerAngles.x, 3);
        Engine.Run(1);
        // Target_Y sits at x 1; after 0.1 s the follower has covered 0.4 of that, and a further
        // second should bring it to within 0.08 of it.
        Assert.InRange(follower.transform.position.x, 0.92f, 1.08f);
    }

    [Fact]
    public void LockAnglesAndTheShadowKeepTheirAnglesAtZero()
    {
        Scene.New();
        LockAngles locked = Scene.Add<LockAngles>("Locked");
        PlayerShadow shadow = Scene.Add<PlayerShadow>("Player_Shadow");
        locked.transform.eulerAngles = shadow.transform.eulerAngles = new Vector3(10, 20, 30);
        Engine.Frame();
        Assert.True(Level(locked.transform));
        Assert.True(Level(shadow.transform));
    }

    [Fact]
    public void SlopeDetectionTurnsUpToTheGroundsNormal()
    {
        Scene.New();
        Collider ground = Scene.Add<Collider>("Ground");
        // The ground is tilted 30 degrees about z, so its up is no longer world up and a match
        // cannot happen by chance.
        ground.transform.eulerAngles = new Vector3(0, 0, 30);
        SlopeDetection rider = Scene.Add<SlopeDetection>("Rider");
        rider.someCollider = ground;
        rider.transform.position = new Vector3(0, 5, 0);
        Engine.Frame();
        Assert.True((rider.transform.up - ground.transform.up).magnitude < 1e-4);
    }

    [Fact]
    public void TheAntirollBarPushesGroundedWheelsByTheirTravelDifference()
    {
        Scene.New();
        Scene.Add<Collider>("Ground");
        Antiroll_Bar bar = Scene.Add<Antiroll_Bar>("Car");
        Rigidbody body = bar.gameObject.AddComponent<Rigidbody>();
        bar.WheelL = Scene.Add<WheelCollider>("WheelL", bar.transform);
        bar.WheelR = Scene.Add<WheelCollider>("WheelR", bar.transform);
        bar.WheelL.transform.position = new Vector3(-1, 0.56f, 0);
        // The wheels stand at heights differing by 0.12; with both grounded the expected net
        // vertical force is zero and the roll torque about z is -4000.
        bar.WheelR.transform.position = new Vector3(1, 0.68f, 0);
        Engine.Frame();
        Assert.Equal(0, body.force.y, 2);
        Assert.Equal(-4000, body.torque.z, 1);
        // Raising the right wheel to a height of 2 is expected to leave only the left wheel
        // pushing, with an upward force of 4000.
        bar.WheelR.transform.position = new Vector3(1, 2, 0);
        // The force and torque are zeroed so the next assertion reads only the second frame's
        // push.
        body.force = body.torque = default(Vector3);
        Engine.Frame();
        Assert.Equal(4000, body.force.y, 1);
    }

    [Fact]
    public void ASkidMarkIsLeftAtTheEmitterAndMovesBackTenASecond()
    {
        Scene.New();
        GameObject mark = GameObject.Prefab("Skid");
        mark.AddComponent<SkidMark>();
        SkidEmitter emitter = Scene.Add<SkidEmitter>("Emitter");
        emitter.skidMark = mark;
        emitter.transform.position = new Vector3(1, 0, 5);
        emitter.gameObject.SendMessage("SkidMark");
        Transform left = GameObject.Find("Skid(Clone)").transform;
        Assert.Same(emitter.transform, left.parent);
        Assert.Equal(new Vector3(1, 0, 5), left.position);
        Engine.Run(1);
        // The mark started at z 5 and is expected at -5 after one second, which is 10 units back.
        Assert.Equal(-5, left.position.z, 3);
    }
}
