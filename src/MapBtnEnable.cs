using UnityEngine;
using UnityEngine.UI;

// Will read an event queue and evenctually unblock the button
// With the id of that flag
public class MapBtnEnable : InternalTriggerCtrl {

    // Reads this id and check the flags to unlock it
    public int btn_id;

    // Button access of the gameObject
    private Button btn;

    // Core method that is called when a event is consumed and
    // Triggered in the event handler
    public override void InternalTrigger (string eventName=null, string payload=null)
    {
        switch (eventName)
        {
            case "EnablePhase":
                if (payload != null)
                {
                    // The payload must be an integer string; anything else makes int.Parse throw.
                    int val = int.Parse(payload);
                    this.BtnCtrl(val);
                }
                break;

        }
    }

    // Checks the id and activate the button
    private void BtnCtrl(int val)
    {
        // Several events can arrive, one per unlocked phase; only the one matching btn_id enables
        // this button, and nothing here disables it again.
        if (val == this.btn_id)
        {
            this.btn.interactable = true;
        }
    }

    // Use this for initialization
    void Start () {
        btn = GetComponent<Button>();
        // Buttons start locked, so an "EnablePhase" that arrives before Start would be overridden
        // here.
        this.btn.interactable = false;
    }
}
