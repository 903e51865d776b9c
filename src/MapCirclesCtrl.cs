using UnityEngine;

// Will control the circle locations for the map
// Usse a id asociated with the flags to enable the indictor animation
public class MapCirclesCtrl : InternalTriggerCtrl {

    // Id for the flags control
    public int circle_id;

    // Animator of the gameobject
    private Animator myAnimator;

    // Core method that is called when a event is consumed and
    // Triggered in the event handler
    public override void InternalTrigger (string eventName=null, string payload=null)
    {
        // A payload that is not an integer makes int.Parse throw.
        switch (eventName)
        {
            case "EnablePhase":
                if (payload != null)
                {
                    int val = int.Parse(payload);
                    this.CircleCtrl(val);
                }
                break;
        }
    }

    // Enables the animation
    private void CircleCtrl(int val) {
        // Only the circle whose id matches the unlocked phase plays its indication animation.
        if (val == this.circle_id) {
            this.myAnimator.SetTrigger("set_indication");
        }
    }

    // Use this for initialization
    void Start () {
        this.myAnimator = GetComponent<Animator>();
    }
}
