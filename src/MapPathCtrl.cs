using UnityEngine;

// Will control the path locations for the map
// Usse a id asociated with the flags to enable color
public class MapPathCtrl : InternalTriggerCtrl {

    // Id for the flags control
    public int path_id;

    // Sprite of the background
    private SpriteRenderer renderer_obj;

    // Core method that is called when a event is consumed and
    // Triggered in the event handler
    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "EnablePhase":
                if (payload != null)
                {
                    // A payload that is not an integer makes int.Parse throw.
                    int val = int.Parse(payload);
                    this.PathCtrl(val);
                }
                break;
        }
    }

    // Enables the color only
    private void PathCtrl(int val)
    {
        if (val == this.path_id)
        {
            // An unlocked path is drawn black.
            this.renderer_obj.color = new Color(0, 0, 0, 1);
        }
    }

    // Use this for initialization
    void Start () {
        this.renderer_obj = this.gameObject.GetComponent<SpriteRenderer>();
        // Color components above 1 are stored as given, and this is the locked look that the black
        // unlock color replaces.
        this.renderer_obj.color = new Color(5, 5, 5, 1);
    }
}
