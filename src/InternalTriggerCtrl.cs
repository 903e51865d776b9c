/*
 * Uses the same pattern on the InternalTriggerCtrl channel: one cached delegate is added on enable
 * and removed on disable, and subclasses override InternalTrigger to react to broadcasts.
 */
using UnityEngine;

public class InternalTriggerCtrl : MonoBehaviour
{
    UnityEngine.Events.UnityAction<string, string> internalTrigger;

    void Awake()
    {
        internalTrigger = new UnityEngine.Events.UnityAction<string, string>(InternalTrigger);
    }

    void OnEnable()
    {
        EventManager.StartListening("InternalTriggerCtrl", internalTrigger);
    }

    void OnDisable()
    {
        EventManager.StopListening("InternalTriggerCtrl", internalTrigger);
    } 

    public virtual void InternalTrigger(string eventName=null, string payload=null) { }
}
