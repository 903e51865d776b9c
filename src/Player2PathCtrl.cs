/*
 * Moves this object along a named iTweenPath at a linear pace over 5 seconds. When it finishes,
 * the moveComplete callback that iTween calls by name raises TimelineStopAll.
 */
using UnityEngine;

public class Player2PathCtrl : MonoBehaviour
{
    public void InitPath(string path)
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "easeType", "linear", "time", 5f,"oncomplete", "moveComplete")); 
    }

    public void moveComplete()
    {
        EventManager.TriggerEvent("TimelineStopAll", null, "InternalTriggerCtrl");
    }
}
