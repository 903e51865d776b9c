/*
 * Base for enemy scripts: while enabled, its virtual InternalTrigger listens on the
 * InternalTriggerPersonas channel. It uses one delegate made in Awake, so OnDisable removes the
 * same listener that OnEnable added.
 */
using UnityEngine;

public class InternalTriggerBasePersonas : MonoBehaviour
{
    UnityEngine.Events.UnityAction<string, string> internalTrigger;

    void Awake()
    {
        internalTrigger = new UnityEngine.Events.UnityAction<string, string>(InternalTrigger);
    }

    void OnEnable()
    {
        EventManager.StartListening("InternalTriggerPersonas", internalTrigger);
    }

    void OnDisable()
    {
        EventManager.StopListening("InternalTriggerPersonas", internalTrigger);
    } 

    public virtual void InternalTrigger(string eventName=null, string payload=null) { }
}
