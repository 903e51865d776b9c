/*
 * Counts elapsed seconds once per second while enabled and writes them as mm:ss to five named UI
 * texts: two camera timers plus the pause, end and win screens. Pausing stops the count but leaves
 * the texts as they are, and only the camera timers can be hidden.
 */
using UnityEngine;

public class TimerCtrl : MonoBehaviour
{
    UnityEngine.UI.Text CameraTxt;
    UnityEngine.UI.Text CameraPcTxt;
    UnityEngine.UI.Text MyPauseTxt;
    UnityEngine.UI.Text MyEndTxt;
    UnityEngine.UI.Text MyWinTxt;
    string TimeStr;
    int TimeSec;
    bool Enable = true;
    // Start is called before the first frame update
    void Start()
    {
        CameraTxt = GameObject.Find("CameraTimerTxt").GetComponent<UnityEngine.UI.Text>();
        CameraPcTxt = GameObject.Find("CameraPcTimerTxt").GetComponent<UnityEngine.UI.Text>();
        MyPauseTxt = GameObject.Find("TimePause").GetComponent<UnityEngine.UI.Text>();
        MyEndTxt = GameObject.Find("TimeEnd").GetComponent<UnityEngine.UI.Text>();
        MyWinTxt = GameObject.Find("TimeWin").GetComponent<UnityEngine.UI.Text>();
        // The first tick comes one second after Start.
        InvokeRepeating("RepeatingFunction", 1.0f, 1.0f);
    }

    string TimeSec2Str(int time)
    {
        int m, s;
        // Example: 125 seconds gives 2 minutes and 5 seconds, shown as 02:05. Minutes are not
        // capped, so 6000 seconds shows 100:00.
        m=time/60;
        time%=60;
        s=time;
        if(m<10)
            TimeStr="0"+m.ToString();
        else
            TimeStr=m.ToString();
        if(s<10)
            TimeStr+=":0"+s.ToString();
        else
            TimeStr+=":"+s.ToString();
        // The result is also cached in TimeStr, which GetTimeStr returns.
        return TimeStr;
    }

    void RepeatingFunction()
    {
        if(Enable)
        {
            TimeSec+=1;
            string Txt=TimeSec2Str(TimeSec);
            CameraTxt.text=Txt;
            CameraPcTxt.text=Txt;
            MyPauseTxt.text=Txt;
            MyEndTxt.text=Txt;
            MyWinTxt.text=Txt;
        }
    }

    public string GetTimeStr()
    {
        // Holds the last formatted string, or null before any tick or SetVisibleTimer(true).
        return TimeStr;
    }

    public int GetTimeSec()
    {
        return TimeSec;
    }

    public void SetEnableTimer(bool value)
    {
        Enable = value;
    }

    public void SetVisibleTimer(bool value)
    {
        if(value)
        {
            CameraTxt.text=TimeSec2Str(TimeSec);
            CameraPcTxt.text=TimeSec2Str(TimeSec);
        }
        else
        {
            CameraTxt.text=string.Empty;
            CameraPcTxt.text=string.Empty;
        }
    }
}
