/*
 * Drives the Player through movement, combat and damage: the intro path and run ramp, jumps and
 * the double jump, shield and sword, thrown weapons with ten uses, special powers chosen by the
 * bar value, and lives with invincibility after a hit. It also covers the level's trigger zones
 * and a classic player variant whose throw waits for an animation event. Speed reads the
 * Rigidbody2D's horizontal velocity and Lives reads lifeCounter. Most effects are seen through
 * animator triggers, clone counts and velocities after simulated keys or touches.
 */
using Anima2D;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

public class PlayerTests : GameTest
{
    static float Speed() { return C<Rigidbody2D>("Player").velocity.x; }
    static int Lives() { return (int)Field<Player2Ctrl>("Player", "lifeCounter"); }

    [Fact]
    public void IntroPathThenTheRunRampsUpOverOneSecond()
    {
        Play();
        // Mid-path the Player is between x 5 and 12 with the run timeline playing. At 5.1 s it
        // sits at (15, 0) and both timelines are paused.
        Call("Player", "InitPath", "PlayerPath");
        Host.Run(2.5f);
        Assert.InRange(O("Player").transform.position.x, 5, 12);
        Assert.Equal(PlayState.Playing, C<PlayableDirector>("TimelineRun").state);
        Host.Run(2.6f);
        Assert.Equal(15, O("Player").transform.position.x, 3);
        Assert.Equal(0, O("Player").transform.position.y, 3);
        Assert.Equal(PlayState.Paused, C<PlayableDirector>("TimelineRun").state);
        Assert.Equal(PlayState.Paused, C<PlayableDirector>("TimelineIntro").state);
        // Speed ramps up: 0.5 s in it is between 8 and 12, and by 1.1 s it reaches 20, with the
        // background moving at 10.
        Host.Run(0.5f);
        Assert.InRange(Speed(), 8, 12);
        Host.Run(0.6f);
        Assert.Equal(20, Speed());
        Assert.Equal(10, C<Rigidbody2D>("Background").velocity.x);
    }

    [Fact]
    public void FastStartRunsOnPlayerInit()
    {
        Host.Load("phase1");
        // Set before the first frame, fast_start lets Space bring the speed to about 20 within one
        // second.
        Set("Player", "fast_start", "true");
        Host.Frame();
        Host.Key(KeyCode.Space);
        Host.Run(1f);
        Assert.Equal(20, Speed(), 1);
    }

    [Fact]
    public void JumpOnTheGroundThenOneDoubleJumpInTheAir()
    {
        Play();
        // A ground jump sets an upward speed of 40. Placed in the air and falling at -5, the first
        // W sets 30 and the second changes nothing. Landing in Jump_Fall fires set_fall_end and
        // restores the full 40 jump.
        Host.Key(KeyCode.W);
        Assert.Equal(40, C<Rigidbody2D>("Player").velocity.y);
        Host.Run(0.1f);
        O("Player").transform.position = new Vector3(0, 10, 0);
        C<Rigidbody2D>("Player").velocity = new Vector2(0, -5);
        Host.Key(KeyCode.W);
        Assert.Equal(30, C<Rigidbody2D>("Player").velocity.y);
        C<Rigidbody2D>("Player").velocity = new Vector2(0, -5);
        Host.Key(KeyCode.W);
        Assert.Equal(-5, C<Rigidbody2D>("Player").velocity.y);
        O("Player").transform.position = new Vector3(0, 0, 0);
        Host.SetState(O("Player"), "Jump_Fall");
        Host.Run(0.1f);
        Assert.True(Trigger("Player", "set_fall_end"));
        Host.Key(KeyCode.W);
        Assert.Equal(40, C<Rigidbody2D>("Player").velocity.y);
    }

    [Fact]
    public void ShieldBlocksAttacksAndTheSwordOnlySwings()
    {
        Play();
        // Picking up the axe puts the sword mesh on frame 2. Holding LeftArrow enables the shield
        // collider, shows frame 0 and blocks the attack, and releasing it undoes both.
        Touch("Player", "PlayerWeaponsAxe");
        Assert.Equal(2, C<SpriteMeshAnimation>("player_sword").frame);
        Host.Down(KeyCode.LeftArrow);
        Assert.True(C<EdgeCollider2D>("player_escudo").enabled);
        Assert.Equal(0, C<SpriteMeshAnimation>("player_sword").frame);
        Call("Player", "InternalTrigger", "AttackPlayerBtn");
        Assert.Null(O("axe(Clone)"));
        Host.Up(KeyCode.LeftArrow);
        Assert.False(C<EdgeCollider2D>("player_escudo").enabled);
        Assert.Equal(2, C<SpriteMeshAnimation>("player_sword").frame);

        // With the plain sword, the attack plays its effect and the attack5 sound but throws no
        // MultSword clone.
        Touch("Player", "PlayerWeapons");
        Host.Key(KeyCode.RightArrow);
        Assert.True(Trigger("Player", "set_attack_sword_effect"));
        Assert.Equal("attack5", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Assert.Null(O("MultSword(Clone)"));
    }

    [Fact]
    public void AWeaponGivesTenThrowsThenTheSwordReturns()
    {
        Play();
        // Ten uses: nine throws leave "x01" and nine pikes. The tenth empties the text and swaps
        // back to the sword panel, and all pikes are gone 4 s later.
        Touch("Player", "PlayerWeaponsPike");
        Assert.Equal("x10", Text("CameraWeaponTxt"));
        Assert.True(O("PanelPike").activeSelf);
        for (int i = 0; i < 9; i++) Host.Key(KeyCode.RightArrow);
        Assert.Equal("x01", Text("CameraWeaponTxt"));
        Assert.Equal(9, Count("pike(Clone)"));
        Host.Key(KeyCode.RightArrow);
        Assert.Equal(10, Count("pike(Clone)"));
        Assert.Equal("", Text("CameraWeaponTxt"));
        Assert.True(O("PanelSword").activeSelf);
        Assert.False(O("PanelPike").activeSelf);
        Host.Run(4f);
        Assert.Equal(0, Count("pike(Clone)"));
    }

    [Fact]
    public void SpecialPowerFollowsTheBarValue()
    {
        Play();
        // With an empty bar, E must not fire the slider's Clear trigger.
        Host.Key(KeyCode.E);
        Assert.False(Trigger("SliderSpecial", "Clear"));

        Touch("Player", "PlayerWeaponsAxe");
        // A bar value of 1 with the axe throws the multi-axe, and after 0.5 s one projectile is at
        // x 5.2. Its kill sets the Pikeman's layer to 12 and drops a coin on the next frame. It
        // also empties the bar and spends one throw, taking the count from x10 to x09.
        Db.DbUpdate_SpecialBarValue(1);
        Host.Key(KeyCode.E);
        Assert.NotNull(O("MultAxe(Clone)"));
        Host.Run(0.5f);
        Assert.Equal(5.2f, O("axe_special1(Clone)").transform.position.x, 3);
        Touch("axe_special1(Clone)", "Pikeman");
        Assert.True(Trigger("Pikeman", "set_kill"));
        Assert.Equal(12, O("Pikeman").layer);
        Host.Frame();
        Assert.Equal(1, Count("coin(Clone)"));
        Assert.Equal(0, Db.DbGet_SpecialBarValue());
        Assert.True(Trigger("SliderSpecial", "Clear"));
        Assert.Equal("x09", Text("CameraWeaponTxt"));

        // A bar value of 2 gives the shield with invincibility, and 3 gives the giant. After the
        // boss trigger, E leaves a full bar unused.
        Db.DbUpdate_SpecialBarValue(2);
        Host.Key(KeyCode.E);
        Assert.True(Trigger("Player", "set_special_shield"));
        Assert.True((bool)Field<Player2Ctrl>("Player", "invensibleFlag"));

        Db.DbUpdate_SpecialBarValue(3);
        Host.Key(KeyCode.E);
        Assert.True(Trigger("Player", "set_special_giant"));

        Touch("Player", "TriggerBossStart");
        Db.DbUpdate_SpecialBarValue(3);
        Host.Key(KeyCode.E);
        Assert.Equal(3, Db.DbGet_SpecialBarValue());
    }

    [Fact]
    public void AHitCostsALifeThenThreeSecondsOfInvincibilityAndTheLastLifeEndsTheGame()
    {
        Play();
        // A hit costs one life, 10 to 9, and moves the Player to layer 9. A second hit during
        // invincibility costs nothing, and after 3.05 s the Player is back on layer 11.
        Touch("Player", "lanca");
        Assert.Equal(9, Lives());
        Assert.Equal(9, O("Player").layer);
        Assert.True(Trigger("SliderLife", "Decrease"));
        Touch("Player", "mass");
        Assert.Equal(9, Lives());
        Host.Run(3.05f);
        Assert.Equal(11, O("Player").layer);
        // Eight more hits, each after invincibility ends, take lives from 8 down to 1 without
        // showing the end panel. The next hit shows it, while lifeCounter stays at 1.
        for (int i = 8; i >= 1; i--)
        {
            Touch("Player", "arma");
            Assert.Equal(i, Lives());
            Host.Run(3.05f);
        }
        Assert.Equal(0, Alpha("EndGameCanvas"));
        Touch("Player", "Archer_knife");
        Assert.Equal(1, Alpha("EndGameCanvas"));
        Assert.Equal(1, Lives());
    }

    [Fact]
    public void TriggerZonesStartTheirPartsOfTheLevel()
    {
        Play();
        // The zones are touched in turn: boss camera priority 80 with moveInput 0, the celebration
        // sound, a forced 40 jump and the no-control panel. The kill fall then shows the end
        // panel, and no win panel appears once the game has ended.
        Touch("Player", "TriggerBossStart");
        Assert.Equal(80, C<Cinemachine.CinemachineVirtualCamera>("VcamBoss").Priority);
        Assert.Equal(0f, (float)Field<Player2Ctrl>("Player", "moveInput"));
        Touch("Player", "TriggerCelebration");
        Assert.Equal("celebration", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Touch("Player", "TriggerPlayerJump");
        Assert.Equal(40, C<Rigidbody2D>("Player").velocity.y);
        Touch("Player", "TriggerEndingGameScene");
        Assert.Equal(1, Alpha("NoControlGameCanvas"));
        Touch("Player", "TriggerKillFall");
        Assert.Equal(1, Alpha("EndGameCanvas"));
        Touch("Player", "TriggerWinGame");
        Assert.Equal(0, Alpha("WinGameCanvas"));
    }

    [Fact]
    public void ClassicPlayerJumpsOnWFromTheRunAndOnceMoreInTheAir()
    {
        Play("classic");
        // The animator state is set by hand, so W is read first in the run state and then in the
        // jump-hole state for the double jump.
        Host.SetState(O("Player"), "player_run");
        Host.Key(KeyCode.W);
        Assert.True(Trigger("Player", "set_jump_hole"));
        Assert.Equal(40, C<Rigidbody2D>("Player").velocity.y);
        Host.SetState(O("Player"), "player_jump_hole");
        Host.Key(KeyCode.W);
        Assert.True(Trigger("Player", "set_double_jump"));
    }

    [Fact]
    public void ClassicPlayerThrowsFromItsAnimationEventAndEndsTheGameOnItsLastLife()
    {
        Play("classic");
        Touch("Player", "PlayerWeaponsAxe");
        Assert.True(O("player_axe_static").activeSelf);
        // The attack key only starts the animation. The axe spawns once StartAttack is called.
        Host.Key(KeyCode.RightArrow);
        Assert.True(Trigger("Player", "set_attack_axe"));
        Assert.Null(O("axe(Clone)"));
        Call("Player", "StartAttack");
        Assert.NotNull(O("axe(Clone)"));
        Host.Down(KeyCode.LeftArrow);
        Assert.True(Trigger("Player", "set_shield_init"));
        Host.Up(KeyCode.LeftArrow);
        // A PlayerVelocity payload of "16" sets the horizontal speed on the next frame.
        EventManager.TriggerEvent("PlayerVelocity", "16");
        Host.Frame();
        Assert.Equal(16, C<Rigidbody2D>("Player").velocity.x);
        // Nine hits spaced past invincibility, then the knife, show the end panel, and a frame
        // later the Player stops.
        for (int i = 0; i < 9; i++)
        {
            Touch("Player", "mass");
            Host.Run(3.05f);
        }
        Touch("Player", "Archer_knife");
        Assert.Equal(1, Alpha("EndGameCanvas"));
        Host.Frame();
        Assert.Equal(0, C<Rigidbody2D>("Player").velocity.x);
    }
}
