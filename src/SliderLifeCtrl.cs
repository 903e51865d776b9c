/*
 * Drives the life bar's animation from "SetLifeCanvas" events carrying an integer. Each event is
 * compared with the last value, which starts at 10, and fires one Increase or one Decrease
 * trigger. An equal value fires nothing.
 */
using UnityEngine;

using UnityEngine.UI;

public class SliderLifeCtrl : InternalTriggerCtrl
{

    Animator myAnimator;
    int slider_value = 10;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "SetLifeCanvas":
                {

                    if (payload != null)
                    {
                        int i = int.Parse(payload);
                        
                        // Example: going from 10 to 7 fires Decrease, and going from 7 to 9 fires
                        // Increase. A drop of 1 and a drop of 5 both fire a single trigger,
                        // because the trigger does not carry the amount.
                        if (slider_value < i)
                        {
                            IncreaseSliderValue(i);
                        }
                        else if (slider_value > i)
                        {
                            DecreaseSliderValue(i);
                        }
                        
                    }
                    break;
                }
        }
    }

    void IncreaseSliderValue(int val)
    {
        myAnimator.SetTrigger("Increase");
        slider_value = val;
    }
    void DecreaseSliderValue(int val)
    {
        myAnimator.SetTrigger("Decrease");

        slider_value = val;
    }

    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }
}
