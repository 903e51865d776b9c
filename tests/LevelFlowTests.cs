/*
 * Walks a phase through its panel states: start, ready, go, play, pause, settings, help, loading,
 * end and win. It also covers the Android layout, a start point that skips the intro, the camera
 * zoom on game end and saving on a win. Most checks go through OnlyShown, which demands that
 * exactly one listed canvas be fully visible. Input comes from simulated keys, named triggers
 * touched by the Player, Canvas methods called by name and EventManager events. The timer text and
 * Time.timeScale show whether play is running or frozen.
 */
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

public class LevelFlowTests : GameTest
{
    /// <summary>
    /// Every canvas the flow can show. OnlyShown checks all of them, so a canvas must be listed
    /// here to be covered.
    /// </summary>
    static readonly string[] Panels = { "StartGameCanvas", "ReadyCanvas", "GoCanvas", "CameraCanvas", "CameraCanvasPC", "PauseGameCanvas",
        "EndGameCanvas", "WinGameCanvas", "NoControlGameCanvas", "SettingsGameCanvas", "HelpGameCanvas", "HelpGameCanvasPC", "LoadingCanvas" };

    static void OnlyShown(string panel)
    {
        // Alpha must be exactly 1 for the named panel and exactly 0 for every other one. The
        // canvas name is passed as the failure message, so a stray visible canvas is identified by
        // name.
        foreach (string p in Panels) Assert.True(Alpha(p) == (p == panel ? 1 : 0), p);
    }

    [Fact]
    public void StartPanelThenReadyThenGoThenPlayWithTheTimerRunning()
    {
        Load("phase1");
        OnlyShown("StartGameCanvas");
        // Space deactivates the start panel and starts TimelineRun. The TriggerInitCanvas touch
        // then swaps the ready panel for the go panel.
        Host.Key(KeyCode.Space);
        Assert.False(O("StartGameCanvas").activeSelf);
        OnlyShown("ReadyCanvas");
        Assert.Equal(PlayState.Playing, C<PlayableDirector>("TimelineRun").state);
        Touch("Player", "TriggerInitCanvas");
        OnlyShown("GoCanvas");
        // The go panel is still fully shown at 0.9 s and has been replaced by the PC camera canvas
        // by 1.1 s. Two more seconds put 00:03 on the timer.
        Host.Run(0.9f);
        Assert.Equal(1, Alpha("GoCanvas"));
        Host.Run(0.2f);
        OnlyShown("CameraCanvasPC");
        Host.Run(2f);
        Assert.Equal("00:03", Text("CameraPcTimerTxt"));
    }

    [Fact]
    public void AndroidLayoutShowsTheTouchPanelAndIgnoresKeys()
    {
        Host.Load("phase1");
        // The platform is set before the first frame. The PlayGameBtn call stands in for the Space
        // key, and an arrow key after picking up the axe must throw nothing.
        Set("Canvas", "plataform", "Android");
        Host.Frame();
        Call("Canvas", "PlayGameBtn");
        Touch("Player", "TriggerInitCanvas");
        Host.Run(1.1f);
        OnlyShown("CameraCanvas");
        Touch("Player", "PlayerWeaponsAxe");
        Host.Key(KeyCode.RightArrow);
        Assert.Null(O("axe(Clone)"));
    }

    [Fact]
    public void StartPointMovesThePlayerAndStartsPlayAtOnce()
    {
        Host.Load("phase1");
        // With EnablePosition set before the first frame, the Player starts at (150, 12, 0) and
        // the first-entry flag is cleared. Play begins 1.1 s later at a speed of about 20.
        Set("LevelStartPoint", "EnablePosition", "true");
        Host.Frame();
        Assert.Equal(new Vector3(150, 12, 0), O("Player").transform.position);
        Assert.Equal(10, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomOut").Priority);
        Assert.False(Db.DbGet_FirstIn());
        Host.Run(1.1f);
        OnlyShown("CameraCanvasPC");
        Assert.Equal(20, C<Rigidbody2D>("Player").velocity.x, 1);
    }

    [Fact]
    public void EscapePausesAndResumesOnlyInPlay()
    {
        Load("phase1");
        // Escape on the start panel changes neither the panel nor the time scale. In play it
        // toggles pause, setting the time scale to 0 and holding the timer text across 2 s of Run.
        Host.Key(KeyCode.Escape);
        OnlyShown("StartGameCanvas");
        Assert.Equal(1, Time.timeScale);
        Host.Key(KeyCode.Space);
        Touch("Player", "TriggerInitCanvas");
        Host.Run(1.1f);
        Host.Key(KeyCode.Escape);
        OnlyShown("PauseGameCanvas");
        Assert.Equal(0, Time.timeScale);
        string time = Text("CameraPcTimerTxt");
        Host.Run(2f);
        Assert.Equal(time, Text("CameraPcTimerTxt"));
        Host.Key(KeyCode.Escape);
        OnlyShown("CameraCanvasPC");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsShowTheStoredVolumesAndTheSlidersStoreNewOnes()
    {
        Play();
        // A stored effects level of 0.25 appears on its slider, while the track slider shows the
        // default 0.5. The slider calls pass their value as text and update both the stored level
        // and the track source's volume.
        Db.DbUpdate_SoundEffectEnable(0.25f);
        Call("Canvas", "SettingPlayerBtn");
        OnlyShown("SettingsGameCanvas");
        Assert.Equal(0.25f, C<UnityEngine.UI.Slider>("SliderSoundEffect").value);
        Assert.Equal(0.5f, C<UnityEngine.UI.Slider>("SliderSoundTrack").value);
        Call("Canvas", "SoundTrackCtrlSlide", "0.3");
        Call("Canvas", "SoundEffectsCtrlSlide", "0.6");
        Assert.Equal(0.3f, Db.DbGet_SoundTrackEnable());
        Assert.Equal(0.6f, Db.DbGet_SoundEffectEnable());
        Assert.Equal(0.3f, C<AudioSource>("SoundTrackCtrl").volume);
    }

    [Fact]
    public void HelpShowsByItselfOnlyOnAFirstEntryAndEndsBackInPlayOrPause()
    {
        Play();
        // First-entry help pauses at time scale 0, and its end button returns to play. Opened from
        // the pause panel, help returns to pause. Once the first-entry flag is false, the trigger
        // shows no help.
        Touch("Player", "TriggerHelpCanvas");
        OnlyShown("HelpGameCanvasPC");
        Assert.Equal(0, Time.timeScale);
        Call("Canvas", "HelpEndPlayerBtn");
        OnlyShown("CameraCanvasPC");
        Assert.Equal(1, Time.timeScale);

        Host.Key(KeyCode.Escape);
        Call("Canvas", "HelpStartPlayerBtn");
        OnlyShown("HelpGameCanvasPC");
        Call("Canvas", "HelpEndPlayerBtn");
        OnlyShown("PauseGameCanvas");

        Db.DbUpdate_FirstIn(false);
        Host.Key(KeyCode.Escape);
        Touch("Player", "TriggerHelpCanvas");
        OnlyShown("CameraCanvasPC");
    }

    [Fact]
    public void ALoadAfterTheEndingZoneShowsOnlyTheLoadingPanel()
    {
        Play();
        Touch("Player", "TriggerEndingGameScene");
        // 0.04 s after LoadSceneBack, only the loading canvas is visible.
        Call("TransitionCamera", "LoadSceneBack");
        Host.Run(0.04f);
        OnlyShown("LoadingCanvas");
    }

    [Fact]
    public void GameEndShowsTheEndPanelKillsThePlayerAndZoomsBackIn()
    {
        Play();
        Assert.Equal(10, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomOut").Priority);
        // GameEnd clears isAlive and puts the Player on layer 9. It also swaps camera priorities:
        // zoom-in rises to 10 while zoom-out drops from 10 to 2.
        EventManager.TriggerEvent("GameEnd");
        OnlyShown("EndGameCanvas");
        Assert.False((bool)Field<Player2Ctrl>("Player", "isAlive"));
        Assert.Equal(9, O("Player").layer);
        Assert.Equal(10, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomIn").Priority);
        Assert.Equal(2, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomOut").Priority);
    }

    [Fact]
    public void OnlyTheExactTrueZoomsIn()
    {
        Play();
        // The match is case-sensitive: "true" and null leave zoom-in at 2, and only "True" raises
        // it to 10.
        foreach (string payload in new[] { "true", null })
        {
            EventManager.TriggerEvent("ZoomState", payload);
            Assert.Equal(2, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomIn").Priority);
        }
        EventManager.TriggerEvent("ZoomState", "True");
        Assert.Equal(10, C<Cinemachine.CinemachineVirtualCamera>("VcamZoomIn").Priority);
    }

    [Fact]
    public void WinSavesThePhaseCompleteAndOnlyABetterScore()
    {
        Play();
        // A score of 2 at the win stores 2 and marks the phase complete. In the second run, a
        // score of 1 at GameEnd leaves 2 stored. Two more increments make 3, which beats 2 and is
        // stored, so the score keeps counting after GameEnd.
        EventManager.TriggerEvent("IncriseScore");
        EventManager.TriggerEvent("IncriseScore");
        Touch("Player", "TriggerWinGame");
        OnlyShown("WinGameCanvas");
        Assert.True(Db.DbGet_PhaseComplete());
        Assert.Equal(2, Db.DbGet_Maxscore());

        Play();
        EventManager.TriggerEvent("IncriseScore");
        EventManager.TriggerEvent("GameEnd");
        Assert.Equal(2, Db.DbGet_Maxscore());
        EventManager.TriggerEvent("IncriseScore");
        EventManager.TriggerEvent("IncriseScore");
        EventManager.TriggerEvent("GameEnd");
        Assert.Equal(3, Db.DbGet_Maxscore());
    }
}
