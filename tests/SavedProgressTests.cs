/*
 * Checks values that persist per scene row: their defaults, what survives reloading a phase, what
 * clear_db wipes, and how menu loads, map loads and quitting reset first-entry flags.
 */
using UnityEngine;
using Xunit;

public class SavedProgressTests : GameTest
{
    static readonly string[] Rows = { "menu", "map", "phase1", "phase2", "phase3", "phase4", "phase5" };

    [Fact]
    public void ProgressSurvivesARestartAndClearDbStartsOver()
    {
        Load("phase1");
        foreach (string row in Rows)
        {
            Assert.True(Db.DbGet_FirstIn(row));
            Assert.Equal(0, Db.DbGet_Maxscore(row));
            Assert.False(Db.DbGet_PhaseComplete(row));
            // The defaults in every row are: first entry true, score 0, incomplete, track 0.5 and
            // effects 0.8.
            Assert.Equal(0.5f, Db.DbGet_SoundTrackEnable(row));
            Assert.Equal(0.8f, Db.DbGet_SoundEffectEnable(row));
        }
        Db.DbUpdate_Maxscore(120);
        Db.DbUpdate_PhaseComplete(true);
        Db.DbUpdate_SpecialBarValue(2);

        // Reloading keeps the score and completion for phase1 only, while the special bar returns
        // to 0.
        Load("phase1");
        Assert.Equal(120, Db.DbGet_Maxscore());
        Assert.True(Db.DbGet_PhaseComplete());
        Assert.Equal(0, Db.DbGet_SpecialBarValue());
        Assert.Equal(0, Db.DbGet_Maxscore("phase2"));

        Host.Load("phase1");
        // Setting clear_db before the first frame restores the defaults.
        Set("Database", "clear_db", "true");
        Host.Frame();
        Assert.Equal(0, Db.DbGet_Maxscore());
        Assert.False(Db.DbGet_PhaseComplete());
        Assert.True(Db.DbGet_FirstIn());
    }

    [Fact]
    public void MapEntryMarksLevelsFirstEnteredAndQuitMarksTheMenu()
    {
        Load("menu");
        Assert.False(Db.DbGet_FirstIn("menu"));
        Db.DbUpdate_FirstIn(false, "phase2");
        // Quit resets the menu flag to true. Phase2's false flag survives a phase3 load until map1
        // sets it true again.
        Host.Quit();

        Load("phase3");
        Assert.True(Db.DbGet_FirstIn("menu"));
        Assert.False(Db.DbGet_FirstIn("phase2"));

        Load("map1");
        Assert.True(Db.DbGet_FirstIn("phase2"));
    }
}
