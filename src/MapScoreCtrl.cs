/*
 * Shows the total best score that arrives as the MaxScore event payload, using the Text on the
 * same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScoreCtrl : InternalTriggerCtrl {
    private Text MyTxt;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "MaxScore":
                // A null payload leaves the text as it was. Any other string is shown exactly as
                // sent.
                if (payload != null)
                {
                    this.ScoreCtrl(payload);
                }
                break;
        }
    }

    void ScoreCtrl(string val) {
        MyTxt.text = val;
    }

    // Use this for initialization
    void Start () {
        MyTxt = GetComponent<Text>();
    }
}
