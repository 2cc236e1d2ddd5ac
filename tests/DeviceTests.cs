/*
 * Checks the controller and headset scripts in a fresh game per test: aiming, teleport marking,
 * the laser, headset settings on the start screen, the trigger-held ball, the tracked camera
 * screen, particle hits, and a mixed run that must log no exception. Each test sends commands
 * through Play.Do and asserts on the output or on components found by name.
 */
using UnityEngine;
using UnityEngine.VR;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void Job27_XMarksTwoAboveTheAimedSpotAndATeleports()
    {
        var p = new Play(1);
        // After turning 90 about x, X marks (-0.5, 2, 32) and A moves the rig there. B then hides
        // the left line and Y shows it again.
        p.Do("turn LeftController 90 0 0", "press X");
        Assert.Equal(new Vector3(-0.5f, 2, 32), p.Get<TeleportPoint>("TeleportPoint").Position);
        p.Do("press A");
        Assert.Equal(new Vector3(-0.5f, 2, 32), p.Obj("OVRCameraRig").transform.position);
        p.Do("press B");
        Assert.False(p.Get<LineRenderer>("LeftController").enabled);
        p.Do("press Y");
        Assert.True(p.Get<LineRenderer>("LeftController").enabled);
    }

    [Fact]
    public void Job28_PointerAimsAtGroundMarkersObjectsAndButtons()
    {
        var p = new Play(1);
        var point = p.Get<TeleportPoint>("TeleportPoint");
        // The right controller's marks are at height 1.5, so A puts the rig at (0.5, 1.5, 32).
        p.Do("turn RightController 90 0 0", "press X", "press A");
        Assert.Equal(new Vector3(0.5f, 1.5f, 32), p.Obj("OVRCameraRig").transform.position);
        // Held level, the mark lands 4 ahead in z from (-4, 1.5, 40) and 3.5 ahead from (12, 1,
        // 8).
        p.Do("turn RightController 0 0 0", "move RightController -4 1.5 40", "press X");
        Assert.Equal(new Vector3(-4, 1.5f, 44), point.Position);
        p.Do("move RightController 12 1 8", "press X");
        Assert.Equal(new Vector3(12, 1.5f, 11.5f), point.Position);
        // Aimed at a button, X presses it and hides RuleBoard. Aimed at nothing, it prints a
        // refusal.
        p.Do("move RightController 4 1.5 40", "press X");
        Assert.False(p.Obj("RuleBoard").activeSelf);
        Assert.Contains("No point to teleport!", p.Do("move RightController 0 1.5 30", "press X"));
        p.Do("press Y");
        Assert.False(p.Get<LineRenderer>("RightController").enabled);
    }

    [Fact]
    public void Job29_SpaceFiresTheLaserForOneFrame()
    {
        var p = new Play(1);
        var line = p.Get<LineRenderer>("LaserGun");
        // Space shows the laser ending at (20, 1, -7), or 0.1 short of the Tikka at z -9, and the
        // laser is hidden one frame later.
        p.Do("key Space");
        Assert.True(line.enabled);
        Assert.Equal(new Vector3(20, 1, -7), line.GetPosition(1));
        p.Do("move Tikka 20 1 -9", "key Space");
        Assert.Equal(new Vector3(20, 1, -9.1f), line.GetPosition(1));
        p.Do("wait 0.02");
        Assert.False(line.enabled);
    }

    [Fact]
    public void Job30_HeadsetRecentersCursorTurnsAndRenderScaleResets()
    {
        var p = new Play(0);
        // A render scale left at 0.5 is reset to 1 on start, and the wait cursor turns 60 degrees
        // per second in the negative direction about z.
        VRSettings.renderScale = 0.5f;
        p.Do("move RightHand StartButton", "press Trigger", "wait 0.02");
        Assert.Equal(1f, VRSettings.renderScale);
        Assert.Contains("recentered", p.Do("press Y"));
        float before = p.Obj("WaitCursor").transform.eulerAngles.z;
        p.Do("wait 1");
        Assert.Equal(before - 60, p.Obj("WaitCursor").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void Job31_TriggerHoldsABallOnAJointAndReleasesIt()
    {
        var p = new Play(1);
        // The trigger spawns a ball at AttachPoint held by a FixedJoint. Release removes the
        // joint, and the ball is gone within 15 seconds.
        p.Do("press Trigger right");
        var ball = p.Obj("Ball(Clone)");
        Assert.Equal(p.Obj("AttachPoint").transform.position, ball.transform.position);
        Assert.Equal(p.Get<Rigidbody>("AttachPoint"), ball.GetComponent<FixedJoint>().connectedBody);
        p.Do("release Trigger right");
        Assert.Null(ball.GetComponent<FixedJoint>());
        p.Do("wait 15");
        Assert.True(ball == null);
    }

    [Fact]
    public void Job32_TrackedCameraShowsItsFrame()
    {
        var p = new Play(1);
        p.Do("wait 0.02");
        // A frame 640 wide gives the screen x and y scales of 1 and 0.75.
        Assert.Equal(640, p.Get<SteamVR_TestTrackedCamera>("TrackedCamera").material.mainTexture.width);
        Assert.Equal(new Vector3(1, 0.75f, 1), p.Obj("CameraScreen").transform.localScale);
    }

    [Fact]
    public void Job33_ParticlesHitWhatEntersThem()
    {
        var p = new Play(1);
        Assert.Contains("öyöy", p.Do("move Vihta Sparks"));
    }

    [Fact]
    public void Job34_TheRestRunsWithoutErrors()
    {
        var p = new Play(1);
        // After a mixed run, the Tikka's rigidbody must have settled asleep.
        var log = p.Do("wait 2", "key Space", "press Trigger right", "wait 1");
        Assert.DoesNotContain("Exception", log);
        Assert.True(p.Get<Rigidbody>("Tikka").IsSleeping());
    }
}
