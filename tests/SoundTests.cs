/*
 * Checks the sound controllers: one-shot effects scaled by the stored effects level, and the
 * soundtrack's clip sequence through intro, preparation, play, pause, boss, win and game over. It
 * also covers the river loop during boat events and the map's shared music and ambient volume.
 * Stored levels are changed either directly or through slider calls, then read back from the
 * AudioSource objects.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    static AudioSource Source(string name) { return C<AudioSource>(name); }

    /// <summary>The last effect as heard: source volume times one-shot scale.</summary>
    static float Effect() { return Source("SoundEffectsCtrl").volume * Source("SoundEffectsCtrl").lastOneShotVolume; }

    [Fact]
    public void EffectsPlayAtTheStoredLevelTimesTheClipFactorAndNotAtZero()
    {
        Play();
        Db.DbUpdate_SoundEffectEnable(0.5f);
        // A stored 0.5 gives 0.3 for the jump, so the jump's clip factor is 0.6. At 0.25, the
        // catapult's factor of 0.4 gives 0.1.
        Host.Key(KeyCode.W);
        Assert.Equal("jump", Source("SoundEffectsCtrl").lastOneShot.name);
        Assert.Equal(0.3f, Effect(), 4);
        Call("Canvas", "SoundEffectsCtrlSlide", "0.25");
        Call("Catapult", "SetAttackOk");
        Assert.Equal(0.25f * 0.4f, Effect(), 4);
        // At level 0, neither the celebration trigger nor Escape adds a one-shot to the count.
        int played = Source("SoundEffectsCtrl").oneShots;
        Db.DbUpdate_SoundEffectEnable(0f);
        Touch("Player", "TriggerCelebration");
        Host.Key(KeyCode.Escape);
        Assert.Equal(played, Source("SoundEffectsCtrl").oneShots);
    }

    [Fact]
    public void TheTrackPreparesThenPlaysAndFollowsBossPauseAndTheEnd()
    {
        Load("phase1");
        Assert.Equal(0.5f, Source("SoundTrackCtrl").volume);
        Assert.True(Source("SoundTrackCtrl").isPlaying);
        // The track plays at 0.5 from load. After 1 s and Space, Intro still plays at 28.5 s,
        // Prepare is on 0.5 s later, and Play follows 30 s on.
        Host.Run(1f);
        Host.Key(KeyCode.Space);
        Host.Run(28.5f);
        Assert.Equal("Soundtrack_Intro", Source("SoundTrackCtrl").clip.name);
        Host.Run(0.5f);
        Assert.Equal("Soundtrack_Prepare", Source("SoundTrackCtrl").clip.name);
        Host.Run(30f);
        Assert.Equal("Soundtrack_Play", Source("SoundTrackCtrl").clip.name);
        Touch("Player", "TriggerInitCanvas");
        Host.Run(1.1f);
        // Pause stops the track and resume restarts it.
        Host.Key(KeyCode.Escape);
        Assert.False(Source("SoundTrackCtrl").isPlaying);
        Host.Key(KeyCode.Escape);
        Assert.True(Source("SoundTrackCtrl").isPlaying);
        Touch("Player", "TriggerBossStart");
        Assert.Equal("Soundtrack_Boss", Source("SoundTrackCtrl").clip.name);
        // GameWin switches to Win_1, and a later GameEnd keeps Win_1 instead of the game-over
        // clip.
        EventManager.TriggerEvent("GameWin");
        Assert.Equal("Win_1", Source("SoundTrackCtrl").clip.name);
        EventManager.TriggerEvent("GameEnd");
        Assert.Equal("Win_1", Source("SoundTrackCtrl").clip.name);
        EventManager.TriggerEvent("SoundTrackFadeIn");
        Assert.True(Trigger("SoundTrackCtrl", "sound_fade_in"));
    }

    [Fact]
    public void GameOverTrackAndTheRiverLoop()
    {
        Play();
        // The river waits at 0.4 volume and plays only between the boat start and end events.
        Assert.Equal(0.4f, Source("RiverSound").volume, 4);
        Assert.False(Source("RiverSound").isPlaying);
        EventManager.TriggerEvent("InternalBoatStart");
        Assert.True(Source("RiverSound").isPlaying);
        EventManager.TriggerEvent("InternalBoatEnd");
        Assert.False(Source("RiverSound").isPlaying);
        EventManager.TriggerEvent("GameEnd");
        Assert.Equal("Game_Over_1", Source("SoundTrackCtrl").clip.name);
    }

    [Fact]
    public void MapMusicAndAmbientShareTheStoredVolume()
    {
        Load("map1");
        Assert.True(Source("AmbientSoundCtrl").isPlaying);
        Assert.Equal(0.5f, Source("AmbientSoundCtrl").volume);
        // The track slider sets the ambient volume, the music volume and the stored level
        // together.
        Call("MapCanvas", "SoundTrackCtrlSlide", "0.25");
        Assert.Equal(0.25f, Source("AmbientSoundCtrl").volume);
        Assert.Equal(0.25f, Source("SoundTrackCtrl").volume);
        Assert.Equal(0.25f, Db.DbGet_SoundTrackEnable());
        Call("MapCanvas", "SoundEffectsCtrlSlide", "0.1");
        Assert.Equal(0.1f, Db.DbGet_SoundEffectEnable());
    }
}
