/*
 * Covers the map scene and scene changes: phase buttons unlocked by completed phases, the summed
 * best scores, map settings, the loading screen's percentage steps, the menu intro, and the
 * restart scene that reloads the last phase. Progress is written before map1 loads, so the map
 * reads it on entry. Scene changes are driven by calling the TransitionCamera load methods and
 * then stepping frames or time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapAndLoadingTests : GameTest
{
    /// <summary>
    /// A phase counts as unlocked when its map button is interactable.
    /// </summary>
    static bool Unlocked(int phase) { return C<Button>("BtnPhase" + phase).interactable; }

    [Fact]
    public void ACompletePhaseUnlocksTheNextAndTheBestScoresAddUp()
    {
        Load("phase2");
        // Only phase2 is complete, so button 3 unlocks while button 2 stays locked, and button 1
        // is open regardless. The map score sums the best scores across phases: 100 + 50 = 150.
        Db.DbUpdate_PhaseComplete(true, "phase2");
        Db.DbUpdate_Maxscore(100, "phase1");
        Db.DbUpdate_Maxscore(50, "phase5");
        Load("map1");
        Assert.True(Unlocked(1));
        Assert.False(Unlocked(2));
        Assert.True(Unlocked(3));
        Assert.True(Trigger("Circle3", "set_indication"));
        Assert.False(Trigger("Circle2", "set_indication"));
        Assert.Equal(new Color(0, 0, 0, 1), C<SpriteRenderer>("Path3").color);
        Assert.Equal(new Color(5, 5, 5, 1), C<SpriteRenderer>("Path2").color);
        Assert.Equal("150", Text("MapScoreTxt"));
    }

    [Fact]
    public void MapSettingsThenAPhaseButtonLoadsThePhaseWithItsProgress()
    {
        Load("map1");
        Call("MapCanvas", "SettingPlayerBtn");
        Assert.Equal(1, Alpha("SettingsGameCanvas"));
        Assert.Equal(0, Alpha("MapGameCanvas"));
        // Map settings pause at time scale 0 and show the default effects level of 0.8. Resume
        // restores both the map canvas and the time scale.
        Assert.Equal(0.8f, C<Slider>("SliderSoundEffect").value);
        Assert.Equal(0, Time.timeScale);
        Call("MapCanvas", "ResumePlayerBtn");
        Assert.Equal(1, Alpha("MapGameCanvas"));
        Assert.Equal(1, Time.timeScale);

        Call("MapCanvas", "SceneFase3Btn");
        Assert.True(Trigger("TransitionCamera", "start_fase_3"));
        Assert.True(Trigger("SoundTrackCtrl", "sound_fade_out"));
        // After Loadfase3 and 0.04 s the text reads 30%, and a LoadindProcess event with a null
        // payload leaves it there. Each later frame advances it: first to 60%, then to the phase3
        // scene, with phase_name following the scene.
        Call("TransitionCamera", "Loadfase3");
        Host.Run(0.04f);
        Assert.Equal("Loading: 30%", Text("LoadingTxt"));
        EventManager.TriggerEvent("LoadindProcess", null);
        Assert.Equal("Loading: 30%", Text("LoadingTxt"));
        Assert.Equal(1, Alpha("LoadingCanvas"));
        Assert.Equal(0, Alpha("MapMenuCanvas"));
        Host.Frame();
        Assert.Equal("Loading: 60%", Text("LoadingTxt"));
        Host.Frame();
        Assert.Equal("phase3", Host.Scene);
        Assert.Equal("phase3", Db.phase_name);
    }

    [Fact]
    public void TheMenuPlaysItsIntroOnceAndReleasesThePreloadedMap()
    {
        Load("menu");
        // The intro trigger fires only on the first menu load. The menu holds until LoadSceneFor
        // switches to map1 on the next frame.
        Assert.True(Trigger("TransitionCamera", "start_move_camera"));
        Host.Run(1f);
        Assert.Equal("menu", Host.Scene);
        Call("TransitionCamera", "LoadSceneFor");
        Host.Frame();
        Assert.Equal("map1", Host.Scene);
        Load("menu");
        Assert.False(Trigger("TransitionCamera", "start_move_camera"));
    }

    [Fact]
    public void RestartReloadsTheLastSceneThroughTheRestartScene()
    {
        Play("phase4");
        Host.Key(KeyCode.Escape);
        // ReturnGameBtn from pause restores time scale 1 and fires the restart and kill triggers.
        // LoadRestart passes through the restart scene, which reads 60% at 0.08 s and reloads
        // phase4 by 0.12 s with the first-entry flag false.
        Call("Canvas", "ReturnGameBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Trigger("TransitionCamera", "restart") && Trigger("Player", "set_kill"));
        Call("TransitionCamera", "LoadRestart");
        Host.Frame();
        Assert.Equal("restart", Host.Scene);
        Host.Run(0.08f);
        Assert.Equal("Loading: 60%", Text("LoadingTxt"));
        Host.Run(0.04f);
        Assert.Equal("phase4", Host.Scene);
        Assert.False(Db.DbGet_FirstIn());
    }

    [Fact]
    public void PhaseWinLoadsTheMapAndTheRestartSceneFallsBackToIt()
    {
        Play();
        Call("TransitionCamera", "LoadSceneFor");
        Host.Run(0.1f);
        Assert.Equal("map1", Host.Scene);
        // Loading the restart scene straight after map1 ends back at map1.
        Load("restart");
        Host.Run(0.1f);
        Assert.Equal("map1", Host.Scene);
    }
}
