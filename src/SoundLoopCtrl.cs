/*
 * Starts or stops this object's AudioSource when the configured start or stop event name arrives,
 * after Start sets its volume from the stored sound-effect level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundLoopCtrl : InternalTriggerCtrl
{
    AudioSource source;
    public string StartEvent;
    public string StopEvent;
    public float Divisor;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        if(eventName == StartEvent)
        {
            source.Play();
        }
        else if(eventName == StopEvent)
        {
            source.Stop();
        }
    }

    void Start()
    {
        source = GetComponent<AudioSource>();
        // Example: a level of 1 with Divisor 4 gives volume 0.25.
        source.volume = Database.instance.DbGet_SoundEffectEnable("map") / Divisor;
    }
}
