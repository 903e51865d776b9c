/*
 * Keeps the score from "IncriseScore" events and shows it on five labels: the two HUD labels and
 * the pause, game-over and win screens. The labels refresh on a half-second timer, not on each
 * event. When the game ends or is won, the score is saved as the new maximum if it beats the
 * stored one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCtrl : InternalTriggerCtrl
{
    /* Canvas Decalration */
    Text CameraTxt;
    Text CameraPcTxt;
    Text PauseTxt;
    Text EndTxt;
    Text WinTxt;

    string ScoreStr = "000";

    int displayScore = 0;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "GameEnd":
            case "CanvasWin":
                {
                    GameEnd();
                    break;
                }
            case "IncriseScore":
                {
                    IncriseScore();
                    break;
                }

        }
    }

    /// <summary>
    /// Pads to at least three digits: 7 becomes "007", 42 becomes "042", and 1234 stays "1234".
    /// </summary>
    void RepeatingFunction()
    {
        if (displayScore < 10)
        {
            ScoreStr = "00" + displayScore;
        }
        else if (displayScore >= 10 && displayScore < 100)
        {
            ScoreStr = "0" + displayScore;
        }
        else
        {
            ScoreStr = displayScore.ToString();
        }

        CameraTxt.text = ScoreStr;
        CameraPcTxt.text = ScoreStr;
        PauseTxt.text = ScoreStr;
        EndTxt.text = ScoreStr;
        WinTxt.text = ScoreStr;
    }

    /// <summary>
    /// The comparison is strictly greater, so equal scores do not write to the Database.
    /// </summary>
    void GameEnd()
    {
        int MaxScore = Database.instance.DbGet_Maxscore();
        if (displayScore > MaxScore)
        {
            Database.instance.DbUpdate_Maxscore(displayScore);

        }

    }

    void IncriseScore()
    {
        displayScore++;
    }

    void Start()
    {
        CameraTxt = GameObject.Find("CameraCoinTxt").GetComponent<Text>();
        CameraPcTxt = GameObject.Find("CameraPcCoinTxt").GetComponent<Text>();
        PauseTxt = GameObject.Find("CoinPause").GetComponent<Text>();
        EndTxt = GameObject.Find("CoinEnd").GetComponent<Text>();
        WinTxt = GameObject.Find("CoinWin").GetComponent<Text>();
        // The first refresh comes 0.2 seconds after start, then every 0.5 seconds, so a label can
        // trail the real score by up to half a second.
        InvokeRepeating("RepeatingFunction", 0.2f, 0.5f);
    }
}
