/*
 * Shows scene-load progress on the Text on the same object. The loading event's payload is a
 * percentage string, and a payload of "45" becomes "Loading: 45%". Events without a payload are
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingCtrl : InternalTriggerCtrl
{
    Text LoadingVal;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "LoadindProcess":
                {
                    if (payload != null)
                    {
                        SetLoadingValue(payload);
                    }
                    break;
                }
        }

    }

    void SetLoadingValue(string val)
    {
        LoadingVal.text = "Loading: " + val + "%";
    }

    void Start()
    {
        LoadingVal = GetComponent<Text>();
    }
}
