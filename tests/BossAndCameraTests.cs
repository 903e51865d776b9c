/*
 * Plays the catapult boss, the church wall, the boat and elevator rides and the virtual cameras by
 * touching, leaving and hitting named objects and by sending events, then checks camera
 * priorities, health-bar widths, animator triggers and panel alpha. Priority reads a named
 * CinemachineVirtualCamera's Priority, and BarWidth reads a bar's x scale, which the checks expect
 * to be 3 when full, losing an equal share on each hit.
 */
using Cinemachine;
using UnityEngine;
using Xunit;

public class BossAndCameraTests : GameTest
{
    static int Priority(string vcam) { return C<CinemachineVirtualCamera>(vcam).Priority; }
    static float BarWidth(string bar) { return O(bar).transform.localScale.x; }

    [Fact]
    public void CatapultTakesFifteenAxesOnAShrinkingBarThenEndsTheBossOnce()
    {
        Play();
        int bossEnds = 0;
        // Counts only BossEnd among the names sent on InternalTriggerCtrl, so the test can prove
        // the boss ends exactly once.
        EventManager.StartListening("InternalTriggerCtrl", (name, payload) => { if (name == "BossEnd") bossEnds++; });
        Touch("Player", "TriggerBossStart");
        Touch("Player", "PlayerWeaponsAxe");
        Host.Key(KeyCode.RightArrow);
        Leave("Catapult", "PT0");
        Assert.True(Trigger("Catapult", "StartAnimation"));
        Leave("Catapult", "axe(Clone)");
        // One hit of fifteen: 3 * 14 / 15 = 2.8, compared to four decimals.
        Assert.Equal(3f * 14 / 15, BarWidth("CatapultHealthBar"), 4);
        Color color = C<SpriteRenderer>("CatapultHealthBar").material.color;
        Assert.True(color.r > 0 && color.g < 1);
        // Thirteen more make fourteen hits, which is no Death yet and 3 / 15 = 0.2 of width left.
        for (int i = 0; i < 13; i++) Leave("Catapult", "axe(Clone)");
        Assert.False(Trigger("Catapult", "Death"));
        Assert.Equal(3f / 15, BarWidth("CatapultHealthBar"), 4);
        Leave("Catapult", "axe(Clone)");
        Assert.True(Trigger("Catapult", "Death"));
        Assert.Equal(1, bossEnds);
        Assert.Equal(1, Priority("VcamBoss"));
        // Axes after the fifteenth send no second BossEnd, and the bar stays at 0, where seventeen
        // shares would give 3 - 17 * 0.2 = -0.4.
        Leave("Catapult", "axe(Clone)");
        Leave("Catapult", "axe(Clone)");
        Assert.Equal(1, bossEnds);
        Assert.Equal(0, BarWidth("CatapultHealthBar"));
    }

    [Fact]
    public void FiveBulletsOnTheChurchWallEndTheGameButNoneAfterBossEnd()
    {
        Play();
        // SetAttackOk and one frame let the catapult put a Bullet(Clone) in the scene for Hit to
        // use.
        Call("Catapult", "SetAttackOk");
        Host.Frame();
        // Four of five bullets play catapult_ricochet and leave 3 / 5 = 0.6 of the wall bar, with
        // the end panel still hidden.
        for (int i = 0; i < 4; i++) Hit("Bullet(Clone)", "Church");
        Assert.Equal("catapult_ricochet", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Assert.Equal(3f / 5, BarWidth("WallHealthBar"), 4);
        Assert.Equal(0, Alpha("EndGameCanvas"));
        Hit("Bullet(Clone)", "Church");
        Assert.True(Trigger("Church", "set_broken_wall"));
        Assert.Equal(1, Alpha("EndGameCanvas"));

        Play();
        Call("Catapult", "SetAttackOk");
        Host.Frame();
        // With BossEnd sent first, five bullets change neither the wall bar nor the end panel.
        EventManager.TriggerEvent("BossEnd");
        for (int i = 0; i < 5; i++) Hit("Bullet(Clone)", "Church");
        Assert.Equal(3f, BarWidth("WallHealthBar"));
        Assert.Equal(0, Alpha("EndGameCanvas"));
    }

    [Fact]
    public void TheBoatAndTheElevatorRideToTheirEnds()
    {
        Play();
        Touch("Player", "TriggerBoat");
        Host.Frame();
        // One frame after TriggerBoat, the boat moves right at 8, the elevator moves up at 4, and
        // VcamBoss is raised to 80.
        Assert.Equal(8, C<Rigidbody2D>("Boat").velocity.x);
        Assert.Equal(4, C<Rigidbody2D>("Elevator").velocity.y);
        Assert.Equal(80, Priority("VcamBoss"));
        Touch("Boat", "TriggerBoatEnd");
        Host.Frame();
        Assert.Equal(0, C<Rigidbody2D>("Boat").velocity.x);
        Assert.True(Trigger("Boat", "end_boat"));
        Assert.False(C<AudioSource>("RiverSound").isPlaying);
        Assert.Equal(1, Priority("VcamBoss"));

        // The elevator start raises VcamElevator to 10, and the elevator's end drops it to 1 and
        // hands over to VcamZoomOut2.
        Touch("Player", "TriggerElevatorStart");
        Assert.Equal(10, Priority("VcamElevator"));
        Touch("Elevator", "TriggerElevatorEnd");
        Assert.Equal(1, Priority("VcamElevator"));
        Assert.Equal(10, Priority("VcamZoomOut2"));
        EventManager.TriggerEvent("GameEnd");
        Host.Frame();
        Assert.Equal(0, C<Rigidbody2D>("Elevator").velocity.y);
        Assert.Equal(10, Priority("VcamZoomIn2"));
    }

    [Fact]
    public void TheLogoShowsOnlyOnAFirstEntry()
    {
        Load("phase1");
        Assert.Equal(10, Priority("VcamLogo"));
        Assert.Equal(1, Priority("VcamZoomIn"));
        Host.Run(2f);
        Assert.Equal(1, Priority("VcamLogo"));
        Assert.Equal(10, Priority("VcamZoomIn"));

        // With the first-entry flag cleared in the database, the next load starts on VcamZoomIn
        // and skips the logo.
        Db.DbUpdate_FirstIn(false);
        Load("phase1");
        Assert.Equal(1, Priority("VcamLogo"));
        Assert.Equal(10, Priority("VcamZoomIn"));
    }

    [Fact]
    public void ZoomingOutAndInKeepsToTheLivePair()
    {
        Play();
        // The live camera of a pair sits at 10 and its partner at 2, and the two zoom events swap
        // them.
        Assert.Equal(10, Priority("VcamZoomOut"));
        Assert.Equal(2, Priority("VcamZoomIn"));
        EventManager.TriggerEvent("SetZoomInCamera");
        Assert.Equal(10, Priority("VcamZoomIn"));
        Assert.Equal(2, Priority("VcamZoomOut"));
        EventManager.TriggerEvent("InternalElevatorEnd");
        EventManager.TriggerEvent("SetZoomInCamera");
        Assert.Equal(10, Priority("VcamZoomIn2"));
        EventManager.TriggerEvent("SetZoomOutCamera");
        Assert.Equal(10, Priority("VcamZoomOut2"));
        Assert.Equal(2, Priority("VcamZoomIn2"));
    }

    [Fact]
    public void TheCameraPathIsFollowedFromStart()
    {
        Load("phase1");
        // 2.5 seconds in, the path object is between x 5 and 35; by 5.1 seconds it rests at its
        // end, x 40 and y 2.
        Host.Run(2.5f);
        Assert.InRange(O("CameraPath").transform.position.x, 5, 35);
        Host.Run(2.6f);
        Assert.Equal(new Vector3(40, 2, -10).x, O("CameraPath").transform.position.x, 3);
        Assert.Equal(2, O("CameraPath").transform.position.y, 3);
    }
}
