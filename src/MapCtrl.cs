/*
 * When the map starts, sends EnablePhase and MaxScore events that tell the button, circle, path
 * and score listeners which phases are unlocked and what the combined best score is.
 */
using UnityEngine;

public class MapCtrl : MonoBehaviour {

    /// <summary>
    /// When true, phases 2 to 5 are unlocked whatever the saved progress.
    /// </summary>
    public bool enable_all;

    // Use this for initialization
    void Start () {
        int total_score = 0;
        // Force to enable the first phase
        EventManager.TriggerEvent("EnablePhase", "1", "InternalTriggerCtrl");

        // Each completed phase unlocks only the next one, on its own. So with phase1 and phase3
        // complete but not phase2, phases 1, 2 and 4 are announced.
        if (Database.instance.DbGet_PhaseComplete("phase1") || enable_all) {
            EventManager.TriggerEvent("EnablePhase", "2", "InternalTriggerCtrl");
        }

        if (Database.instance.DbGet_PhaseComplete("phase2") || enable_all) {
            EventManager.TriggerEvent("EnablePhase", "3", "InternalTriggerCtrl");
        }

        if (Database.instance.DbGet_PhaseComplete("phase3") || enable_all) {
            EventManager.TriggerEvent("EnablePhase", "4", "InternalTriggerCtrl");
        }

        if (Database.instance.DbGet_PhaseComplete("phase4") || enable_all) {
            EventManager.TriggerEvent("EnablePhase", "5", "InternalTriggerCtrl");
        }

        total_score += Database.instance.DbGet_Maxscore("phase1");
        total_score += Database.instance.DbGet_Maxscore("phase2");
        total_score += Database.instance.DbGet_Maxscore("phase3");
        total_score += Database.instance.DbGet_Maxscore("phase4");
        total_score += Database.instance.DbGet_Maxscore("phase5");
        EventManager.TriggerEvent("MaxScore", total_score.ToString(), "InternalTriggerCtrl");
    }


}
