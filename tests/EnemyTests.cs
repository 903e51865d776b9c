/*
 * Checks how enemies in the phase1 and classic scenes respond to weapons, zones and events:
 * knock-back and kills, the triggers and velocities set by the PT0, PT1, PT2 and stop zones, the
 * coins left by deaths, and projectiles that break on shields, ground and knights. Axe presses
 * RightArrow only when no axe(Clone) exists, so one thrown axe is reused across hits, and then
 * touches it to the enemy. ArmedPlay picks up PlayerWeaponsAxe right after Play, so that those
 * throws work.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    static void Axe(string enemy)
    {
        if (O("axe(Clone)") == null) Host.Key(KeyCode.RightArrow);
        Touch("axe(Clone)", enemy);
    }

    static void ArmedPlay(string scene = "phase1")
    {
        Play(scene);
        Touch("Player", "PlayerWeaponsAxe");
    }

    [Fact]
    public void AxeHitsKnockBackThenKillAndEachDeathDropsOneCoin()
    {
        ArmedPlay();
        // The first axe hit only kicks the Pikeman back; the second kills it and moves it to layer
        // 12.
        Axe("Pikeman");
        Assert.True(Trigger("Pikeman", "set_kick"));
        Assert.False(Trigger("Pikeman", "set_kill"));
        Axe("Pikeman");
        Assert.True(Trigger("Pikeman", "set_kill"));
        Assert.Equal(12, O("Pikeman").layer);
        // Further hits on the dead Pikeman drop nothing more: after a frame there is exactly one
        // coin.
        Axe("Pikeman");
        Touch("Pikeman", "special_colider");
        Host.Frame();
        Assert.Equal(1, Count("coin(Clone)"));
    }

    [Fact]
    public void SpecialWeaponsKillAtOnce()
    {
        Play();
        // A special weapon kills with its first touch, with no kick in between.
        Touch("special_sword", "Mass");
        Assert.True(Trigger("Mass", "set_kill"));
        EventManager.TriggerEvent("PlayerPowerUp");
        Touch("Player", "PlayerWeaponsPickaxe");
        Host.Key(KeyCode.RightArrow);
        Touch("Pickaxe_Player(Clone)", "Reaper");
        Assert.True(Trigger("Reaper", "set_kill"));
        Host.Frame();
        Assert.Equal(2, Count("coin(Clone)"));
    }

    [Fact]
    public void OnlyEnemiesThatReachedPT0DieOnKillActiveEnemies()
    {
        Play();
        // Only the Pikeman reached PT0, so KillAllActiveEnemies kills it alone and sends a single
        // camera impulse.
        Touch("Pikeman", "PT0");
        Call("Player", "KillAllActiveEnemies");
        Assert.True(Trigger("Pikeman", "set_kill"));
        Assert.False(Trigger("Mass", "set_kill"));
        Assert.Equal(1, C<Cinemachine.CinemachineImpulseSource>("InternalCameraImpulse").impulses);
    }

    [Fact]
    public void PT1AlertsAStaticEnemyAndRunsADynamicOneAtItsSpeed()
    {
        // Host.Load without a frame lets both behaviour fields be set before the scene's first
        // frame runs.
        Host.Load("phase1");
        Set("Pikeman", "behavior", "Static");
        Set("Mass", "behavior", "Dynamic");
        Host.Frame();
        Touch("Pikeman", "PT1");
        Touch("Mass", "PT1");
        // At PT1 the static Pikeman only turns attentive, while the dynamic Mass starts to run.
        Assert.True(Trigger("Pikeman", "set_attention"));
        Assert.False(Trigger("Pikeman", "set_run"));
        Assert.True(Trigger("Mass", "set_run"));
        // Once the Mass's animator is in run, a frame gives it -6 along x, while the Pikeman stays
        // still.
        Host.SetState(O("Mass"), "run");
        Host.Frame();
        Assert.Equal(-6, C<Rigidbody2D>("Mass").velocity.x);
        Assert.Equal(0, C<Rigidbody2D>("Pikeman").velocity.x);
    }

    [Fact]
    public void PT2ZonesStartTheAttackOfEachBehaviour()
    {
        Host.Load("phase1");
        Set("Mass", "behavior", "Static");
        Set("Reaper", "behavior", "Dynamic");
        Host.Frame();
        Touch("Pikeman", "PT2.1");
        Touch("Pikeman", "PT2.3");
        Touch("Mass", "PT2.0");
        Touch("Mass", "PT2.1");
        Touch("Reaper", "PT2.0");
        Touch("Reaper", "PT2.2");
        Touch("Archer", "PT2.3");
        Touch("Miner", "PT1");
        // Expected here: Pikeman attacks low at PT2.1 and up at PT2.3, static Mass attacks front
        // but not short, dynamic Reaper attacks short but not front, Archer attacks short, and
        // Miner attacks front at PT1.
        Assert.True(Trigger("Pikeman", "set_attack_low") && Trigger("Pikeman", "set_attack_up"));
        Assert.True(Trigger("Mass", "set_attack_front"));
        Assert.False(Trigger("Mass", "set_attack_short"));
        Assert.False(Trigger("Reaper", "set_attack_front"));
        Assert.True(Trigger("Reaper", "set_attack_short"));
        Assert.True(Trigger("Archer", "set_attack_short"));
        Assert.True(Trigger("Miner", "set_attack_front"));
        // CreatePickaxe restarts the miner_pickaxe animation at frame 0 and throws a
        // Pickaxe(Clone) left and up at (-8, 6).
        Call("Miner", "CreatePickaxe");
        Assert.Equal(0, C<Anima2D.SpriteMeshAnimation>("miner_pickaxe").frame);
        Assert.Equal(new Vector2(-8, 6), C<Rigidbody2D>("Pickaxe(Clone)").velocity);
        Call("Archer", "CreateArrow");
        Assert.Equal(0.8f, O("arrow(Clone)").transform.position.y, 3);
    }

    [Fact]
    public void AStopZoneHaltsAnEnemyAndLeavingTheSceneLimitRemovesIt()
    {
        Play();
        // A stop zone sets both idle and attention on the Pikeman, and GameEnd idles the Mass as
        // well.
        Touch("Pikeman", "TriggerEnemyStop");
        Assert.True(Trigger("Pikeman", "set_idle") && Trigger("Pikeman", "set_attention"));
        EventManager.TriggerEvent("GameEnd");
        Assert.True(Trigger("Mass", "set_idle"));
        Leave("Pikeman", "SceneLimit");
        Host.Frame();
        Assert.Null(O("Pikeman"));
    }

    [Fact]
    public void ClassicEnemiesFallToAxesAndDropCoinsUnlessStatic()
    {
        ArmedPlay("classic");
        // The Archer and the Crossbow both die, yet a frame later there is one coin, so only one
        // of them drops a coin.
        Call("Player", "StartAttack");
        Touch("Archer", "PT0");
        Touch("Archer", "axe(Clone)");
        Assert.True(Trigger("Archer", "archer_kill"));
        Touch("Crossbow", "PT1");
        Assert.True(Trigger("Crossbow", "crossbow_attack"));
        Touch("Crossbow", "axe(Clone)");
        Assert.True(Trigger("Crossbow", "crossbow_die"));
        Host.Frame();
        Assert.Equal(1, Count("coin(Clone)"));

        // A second axe right after the kick does not kill the Mass; after 0.2 seconds the next one
        // does.
        Touch("Mass", "axe(Clone)");
        Assert.True(Trigger("Mass", "mass_kick"));
        Touch("Mass", "axe(Clone)");
        Assert.False(Trigger("Mass", "mass_kill"));
        Host.Run(0.2f);
        Touch("Mass", "axe(Clone)");
        Assert.True(Trigger("Mass", "mass_kill"));
        Host.Frame();
        Assert.Equal(2, Count("coin(Clone)"));
    }

    [Fact]
    public void ClassicMassKilledBySpecialPowerStaysDead()
    {
        Play("classic");
        // Two special_colider touches leave one coin, and the dead Mass no longer attacks at
        // PT2.1.
        Touch("Mass", "special_colider");
        Touch("Mass", "special_colider");
        Host.Frame();
        Assert.Equal(1, Count("coin(Clone)"));
        Touch("Mass", "PT2.1");
        Assert.False(Trigger("Mass", "mass_attack"));
    }

    [Fact]
    public void ClassicKnightRunsFromPT0UntilGameEndAndJumpsOnlyOnTheGround()
    {
        Play("classic");
        // From PT0 the Knight runs at -6 along x; JumpFull gives it 20 upward there, but nothing
        // once it is placed at (80, 10) with no velocity.
        Touch("Knight", "PT0");
        Host.Frame();
        Assert.Equal(-6, C<Rigidbody2D>("Knight").velocity.x);
        Call("Knight", "JumpFull");
        Assert.Equal(20, C<Rigidbody2D>("Knight").velocity.y);
        O("Knight").transform.position = new Vector3(80, 10, 0);
        C<Rigidbody2D>("Knight").velocity = new Vector2(0, 0);
        Call("Knight", "JumpFull");
        Assert.Equal(0, C<Rigidbody2D>("Knight").velocity.y);
        EventManager.TriggerEvent("GameEnd");
        Assert.True(Trigger("Knight", "knight_idle"));
        Touch("Archer", "PT0");
        Call("Player", "KillAllActiveEnemies");
        Assert.True(Trigger("Archer", "archer_kill"));
        Assert.False(Trigger("Crossbow", "crossbow_die"));
    }

    [Fact]
    public void ProjectilesBreakOnTheirTargets()
    {
        ArmedPlay();
        // While LeftArrow is held, an arrow flying left at 15 that touches player_escudo ricochets
        // and is gone a frame later.
        Host.Down(KeyCode.LeftArrow);
        Call("Archer", "CreateArrow");
        Assert.Equal(new Vector2(-15, 0), C<Rigidbody2D>("arrow(Clone)").velocity);
        Touch("arrow(Clone)", "player_escudo");
        Assert.Equal("arrow_ricochet", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Host.Frame();
        Assert.Null(O("arrow(Clone)"));
        Host.Up(KeyCode.LeftArrow);
        foreach (string ground in new[] { "ground", "ground1 (15)" })
        {
            Call("Archer", "CreateArrow");
            Touch("arrow(Clone)", ground);
            Host.Frame();
            Assert.Null(O("arrow(Clone)"));
        }

        // A thrown axe covers 5 units along x in 0.5 seconds at a constant height; the Player does
        // not stop it, the ground idles it, and it is gone 2.6 seconds later.
        Host.Key(KeyCode.RightArrow);
        Vector3 thrown = O("axe(Clone)").transform.position;
        Host.Run(0.5f);
        Assert.Equal(thrown.x + 5, O("axe(Clone)").transform.position.x, 1);
        Assert.Equal(thrown.y, O("axe(Clone)").transform.position.y, 3);
        Touch("axe(Clone)", "Player");
        Assert.False(Trigger("axe(Clone)", "set_idle"));
        Touch("axe(Clone)", "ground");
        Assert.True(Trigger("axe(Clone)", "set_idle"));
        Host.Run(2.6f);
        Assert.Null(O("axe(Clone)"));

        // A bullet landing on ground1 (15) plays its collision animation, and DisableObject
        // removes it by the next frame.
        Call("Catapult", "SetAttackOk");
        Host.Frame();
        Hit("Bullet(Clone)", "ground1 (15)");
        Assert.True(Trigger("Bullet(Clone)", "set_bullet_collision"));
        Call("Bullet(Clone)", "DisableObject");
        Host.Frame();
        Assert.Null(O("Bullet(Clone)"));
    }

    [Fact]
    public void PickupsGoShortlyAfterThePlayerTakesThemAndSpecialWeaponsBreakOnKnights()
    {
        Play("classic");
        Assert.False(O("TutorialHint").activeSelf);
        Set("PlayerWeaponsPike", "suppress_sound", "true");
        Touch("Player", "PlayerWeaponsAxe");
        Assert.Equal("magic2", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Touch("Player", "PlayerWeaponsPike");
        Assert.Equal("coin", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Host.Run(0.1f);
        Assert.NotNull(O("PlayerWeaponsAxe"));
        Host.Run(0.15f);
        Assert.Null(O("PlayerWeaponsAxe"));
        Assert.Null(O("PlayerWeaponsPike"));

        // With the special bar at 1, E and StartAttack fire a MultPike(Clone), which survives
        // hitting the Mass but breaks on the Knight.
        Db.DbUpdate_SpecialBarValue(1);
        Host.Key(KeyCode.E);
        Call("Player", "StartAttack");
        Hit("MultPike(Clone)", "Mass");
        Host.Frame();
        Assert.NotNull(O("MultPike(Clone)"));
        Hit("MultPike(Clone)", "Knight");
        Host.Frame();
        Assert.Null(O("MultPike(Clone)"));
    }
}
