/*
 * Exercises the in-game HUD through events and collisions: coins dropped by a killed Pikeman, the
 * three-digit score, the minutes:seconds timer, the special bar capped at three, the life bar
 * animator, the weapon panel and screen-scaled layout. Each test starts a phase with Play, then
 * drives it by firing EventManager events, touching named objects or running simulated time.
 * Results are read back from label texts, animator triggers and the DbGet_ values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudAndCoinTests : GameTest
{
    /// <summary>
    /// Touching the Pikeman with special_sword kills it, and the frame that follows is needed
    /// before the coin tests touch coin(Clone).
    /// </summary>
    static void KillPikeman()
    {
        Touch("special_sword", "Pikeman");
        Host.Frame();
    }

    [Fact]
    public void ACollectedCoinScoresAndFillsTheBar()
    {
        Play();
        KillPikeman();
        Touch("Player", "coin(Clone)");
        Assert.Equal("coin", C<AudioSource>("SoundEffectsCtrl").lastOneShot.name);
        Assert.Equal(1, Db.DbGet_SpecialBarValue());
        // The coin label is checked only after half a second, while the sound and the bar value
        // are checked at once after the pickup.
        Host.Run(0.5f);
        Assert.Equal("001", Text("CameraPcCoinTxt"));
        Assert.Null(O("coin(Clone)"));
    }

    [Fact]
    public void OnlyThePlayerCollectsACoinAndAnUncollectedOneGoesAfterTenSeconds()
    {
        Play();
        KillPikeman();
        // A Pikeman touching the coin must change neither the score label nor the bar value.
        Touch("Pikeman", "coin(Clone)");
        Host.Run(0.5f);
        Assert.Equal("000", Text("CameraPcCoinTxt"));
        Assert.Equal(0, Db.DbGet_SpecialBarValue());
        // At 0.5 + 9.4 = 9.9 s after the drop the coin still exists, and 0.2 s more passes the
        // ten-second mark, after which it is gone.
        Host.Run(9.4f);
        Assert.NotNull(O("coin(Clone)"));
        Host.Run(0.2f);
        Assert.Null(O("coin(Clone)"));
    }

    [Fact]
    public void ScoreShowsThreeDigits()
    {
        Play();
        // Twelve increments read "012", and a hundred more read "112" on the pause panel, so both
        // labels show the same zero-padded score.
        for (int i = 0; i < 12; i++) EventManager.TriggerEvent("IncriseScore");
        Host.Run(0.5f);
        Assert.Equal("012", Text("CameraCoinTxt"));
        for (int i = 0; i < 100; i++) EventManager.TriggerEvent("IncriseScore");
        Host.Run(0.5f);
        Assert.Equal("112", Text("CoinPause"));
    }

    [Fact]
    public void TimerShowsMinutesAndSecondsAndStopsOnTheEndPanel()
    {
        Play();
        // After 63 s of running, both timer labels read 01:04. TimeWin still reads 01:04 after
        // GameEnd plus 3 s more, so the timer stops at the end.
        Host.Run(63f);
        Assert.Equal("01:04", Text("CameraTimerTxt"));
        Assert.Equal("01:04", Text("TimeEnd"));
        EventManager.TriggerEvent("GameEnd");
        Host.Run(3f);
        Assert.Equal("01:04", Text("TimeWin"));
    }

    [Fact]
    public void SpecialBarStopsAtThreeAndIsStored()
    {
        Play();
        // Five increases stop at 3, both in DbGet_SpecialBarValue and in the slider's own
        // slider_value.
        for (int i = 0; i < 5; i++) EventManager.TriggerEvent("SliderIncrease");
        Assert.Equal(3, Db.DbGet_SpecialBarValue());
        Assert.Equal(3, (int)Field<SliderCtrl>("SliderSpecial", "slider_value"));
        EventManager.TriggerEvent("SliderClear");
        Assert.Equal(0, Db.DbGet_SpecialBarValue());
    }

    [Fact]
    public void LifeBarMovesOnlyWhenTheCountChanges()
    {
        Play();
        C<Animator>("SliderLife").TakeSetSinceShown();
        // Repeating "10" or sending a null payload must fire no trigger. Going to "7" fires
        // Decrease, a LifeIncrease of "5" fires Increase, and slider_value reads 10 afterwards.
        EventManager.TriggerEvent("SetLifeCanvas", "10");
        EventManager.TriggerEvent("SetLifeCanvas", null);
        Assert.Empty(C<Animator>("SliderLife").TakeSetSinceShown());
        EventManager.TriggerEvent("SetLifeCanvas", "7");
        EventManager.TriggerEvent("LifeIncrease", "5");
        Assert.Equal(new[] { "Decrease", "Increase" }, C<Animator>("SliderLife").TakeSetSinceShown());
        Assert.Equal(10, (int)Field<SliderLifeCtrl>("SliderLife", "slider_value"));
    }

    [Fact]
    public void WeaponPanelShowsTheWeaponAndItsCount()
    {
        Play();
        // Type 5 shows the crossbow panel and a count of 7 reads "x07". Type 3 shows the pickaxe
        // panel and hides the crossbow one. With type 1 the count text stays empty even after a
        // count is sent.
        EventManager.TriggerEvent("WeaponType", "5");
        EventManager.TriggerEvent("WeaponValue", "7");
        Assert.True(O("PanelCrossbow").activeSelf);
        Assert.Equal("x07", Text("CameraWeaponTxt"));
        EventManager.TriggerEvent("WeaponType", "3");
        Assert.True(O("PanelPickaxe").activeSelf);
        Assert.False(O("PanelCrossbow").activeSelf);
        EventManager.TriggerEvent("WeaponType", "1");
        EventManager.TriggerEvent("WeaponValue", "7");
        Assert.Equal("", Text("CameraWeaponTxt"));
    }

    [Fact]
    public void TextAndLayoutScaleWithTheScreen()
    {
        Load("phase1");
        // Font size uses integer division, so a 1100-pixel-wide screen gives 50. The help image's
        // minimum size is half the screen in each direction.
        Assert.Equal(Screen.width / 22, C<Text>("TitleTxt").fontSize);
        Assert.Equal(Screen.width * 0.5f, C<LayoutElement>("HelpImage").minWidth);
        Assert.Equal(Screen.height * 0.5f, C<LayoutElement>("HelpImage").minHeight);
    }
}
