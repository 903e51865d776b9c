/*
 * When enabled and given an EndGamePoint, sends the point's position and then the camera, player
 * and controls setup events on start, after clearing the first-entry flag in the database.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelStartPointCtrl : MonoBehaviour
{
    public bool EnablePosition;
    public GameObject EndGamePoint;

    private void Start() {
        if(EnablePosition == false){
            return;
        }

        if(EndGamePoint != null){
            Database.instance.DbUpdate_FirstIn(false, string.Empty);
            // For example, a point at (1.5, -2) gives "1.500000/-2.000000".
            string xPos = EndGamePoint.transform.position.x.ToString("0.000000") + "/" + EndGamePoint.transform.position.y.ToString("0.000000");
            EventManager.TriggerEvent("LevelStartPosition", xPos, "InternalTriggerCtrl");
            EventManager.TriggerEvent("CameraZoomOut", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("PlayerInit", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("ControlsInit", null, "InternalTriggerCtrl");
        }
    }
}
