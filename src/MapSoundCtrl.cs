/*
 * Keeps the soundtrack and ambient AudioSources at one shared volume. The volume is loaded from
 * Database at Start and changed by SoundTrackChange events.
 */
using UnityEngine;

public class MapSoundCtrl : InternalTriggerCtrl {

    private AudioSource audioSrcSoundTrack;
    private AudioSource audioSrcAmbientSound;
    

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {

            case "SoundTrackChange":
                if (payload != null)
                {
                    // The payload is a float sent as text by the settings slider. A payload that
                    // is not a number throws a FormatException.
                    this.SoundTrackCtrl(float.Parse(payload));
                }
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        audioSrcSoundTrack = GameObject.Find("SoundTrackCtrl").GetComponent<AudioSource>();
        audioSrcAmbientSound = GameObject.Find("AmbientSoundCtrl").GetComponent<AudioSource>();
        this.InitSound();
    }

    void InitSound() {
        float val = Database.instance.DbGet_SoundTrackEnable("map");
        audioSrcSoundTrack.volume = val;
        audioSrcAmbientSound.volume = val;
    }

    void SoundTrackCtrl(float val) {
        audioSrcSoundTrack.volume = val;
        audioSrcAmbientSound.volume = val;
        // The new volume is also saved under the map key, so InitSound restores it the next time
        // the scene starts.
        Database.instance.DbUpdate_SoundTrackEnable(val, "map"); 
   }
}
