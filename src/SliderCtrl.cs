/*
 * Animates the special-move bar and mirrors its count into the Database. Each "SliderIncrease"
 * adds one step while the stored value is below 3. "SliderClear" plays the clear animation and
 * sets both counts back to zero.
 */
using UnityEngine;

using UnityEngine.UI;

public class SliderCtrl : InternalTriggerCtrl
{

    Animator myAnimator;
    int slider_value = 0;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "SliderIncrease":
                {
                    SetSliderValue();
                    break;
                }
            case "SliderClear":
                {
                    ClearSliderValue();
                    break;
                }
        }
    }

    void SetSliderValue()
    {
        // The check reads the stored value, not the local count. Starting from 0, three increases
        // reach 3, and further increases do nothing until a clear.
        if (Database.instance.DbGet_SpecialBarValue() < 3f)
        {
            myAnimator.SetTrigger("Increase");
            slider_value++;
            Database.instance.DbUpdate_SpecialBarValue(slider_value);
        }
    }

    void ClearSliderValue()
    {
        myAnimator.SetTrigger("Clear");
        Database.instance.DbUpdate_SpecialBarValue(0);
        slider_value = 0;
    }

    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }
}
