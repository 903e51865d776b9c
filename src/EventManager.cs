/*
 * Routes string events to listeners grouped under channel keys. Listeners register under a key,
 * and TriggerEvent broadcasts the event name and payload to the InternalTrigger,
 * InternalTriggerPersonas and InternalTriggerCtrl channels, in that order. The manager is found in
 * the scene on first use, and it builds its dictionary then.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager : MonoBehaviour
{
    private Dictionary<string, CustomEvent> eventDictionary;

    private static EventManager eventManager;

    public static EventManager instance {
        get
        {
            // The manager is resolved once and cached; if none is found, this only logs an error
            // and returns null.
            if (!eventManager)
            {
                eventManager = FindObjectOfType (typeof (EventManager)) as EventManager;

                if (!eventManager)
                {
                    Debug.LogError ("There needs to be one active EventManger script on a GameObject in your scene.");
                }
                else
                {
                    eventManager.Init (); 
                }
            }

            return eventManager;
        }
    }

    void Init() {
        if (eventDictionary == null)
        {
            eventDictionary = new Dictionary<string, CustomEvent>();
        }
    }

    public static void StartListening(string trigger, UnityEngine.Events.UnityAction<string, string> listener)
    {
        CustomEvent thisEvent = null;
        // The first listener for a key creates its CustomEvent, and later listeners join it.
        if (instance.eventDictionary.TryGetValue (trigger, out thisEvent))
        {
            thisEvent.AddListener(listener);
        } 
        else
        {
            thisEvent = new CustomEvent();
            thisEvent.AddListener (listener);
            instance.eventDictionary.Add (trigger, thisEvent);
        }
    }
    
    public static void StopListening(string trigger, UnityEngine.Events.UnityAction<string, string> listener)
    {
        // Skips the scene search when no manager has been resolved yet.
        if (eventManager == null) return;
        CustomEvent thisEvent = null;
        if (instance.eventDictionary.TryGetValue (trigger, out thisEvent))
        {
            thisEvent.RemoveListener (listener);
        }
    }    
    
    public static void TriggerEvent(string eventName, string payload = null, string trigger = "InternalTriggerCtrl")
    {
        CustomEvent thisEvent = null;
        // The trigger argument is not read: each call reaches all three fixed channels, and a
        // channel without listeners is skipped.
        if (instance.eventDictionary.TryGetValue ("InternalTrigger", out thisEvent))
        {
            thisEvent.Invoke (eventName, payload);
        }
        if (instance.eventDictionary.TryGetValue ("InternalTriggerPersonas", out thisEvent))
        {
            thisEvent.Invoke (eventName, payload);
        }
        if (instance.eventDictionary.TryGetValue ("InternalTriggerCtrl", out thisEvent))
        {
            thisEvent.Invoke (eventName, payload);
        }
    }
}
