/*
 * Turns incoming named events into outgoing EventManager events, all tagged with the source
 * "InternalTriggerCtrl". InternalTrigger is the single entry point and routes each name to a
 * private handler. On startup, the component also sends CanvasInit. The end and win handlers chain
 * other events in a fixed order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCtrl : InternalTriggerCtrl
{
    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        // Unknown or null event names match no case and are ignored, so each handler runs only for
        // its exact name.
        switch (eventName)
        {
            case "ShieldStopPlayerBtn":
                ShieldStopPlayerBtn();
                break;
            case "ShieldStartPlayerBtn":
                ShieldStartPlayerBtn();
                break;
            case "AttackPlayerBtn":
                AttackPlayerBtn();
                break;
            case "JumpPlayerBtn":
                JumpPlayerBtn();
                break;
            case "GameEnd":
                GameEnd();
                break;
            case "GameWin":
                GameWin();
                break;
            case "CameraZoomOut":
                CameraZoomOut();
                break;
            case "ControlsInit":
                ControlsInit();
                break;
            case "ZoomState":
                // A null payload is dropped here, so GameEndZoomState always receives a string.
                if(payload != null)
                    GameEndZoomState(payload);
                break;
        }
    }

    private void Start(){
        // Runs once when Unity starts the component, so CanvasInit goes out before this class
        // forwards anything else.
        GameInit();
    }

    private void GameInit(){
        EventManager.TriggerEvent("CanvasInit", null, "InternalTriggerCtrl");
    }
    
    private void ControlsInit(){
        EventManager.TriggerEvent("CanvasRun", null, "InternalTriggerCtrl");
    }

    private void GameEnd(){
        // These three events go out in this order: canvas end, then the player kill process, then
        // the zoom query.
        EventManager.TriggerEvent("CanvasEnd", null, "InternalTriggerCtrl");
        EventManager.TriggerEvent("PlayerKillProcess", null, "InternalTriggerCtrl");
        EventManager.TriggerEvent("GetZoomActive", null, "InternalTriggerCtrl");
    }

    private void GameWin(){
        // GameEnd runs first, so a win sends CanvasEnd, PlayerKillProcess and GetZoomActive before
        // CanvasWin and the phase-complete database update.
        GameEnd();
        EventManager.TriggerEvent("CanvasWin", null, "InternalTriggerCtrl");
        Database.instance.DbUpdate_PhaseComplete(true, string.Empty);
    }

    private void GameEndZoomState(string payload){
        // The match is exact and case-sensitive: "True" zooms in, while "true", "False" or any
        // other text does nothing.
        if(payload == "True"){
            CameraZoomIn();
        }
    }

    private void CameraZoomOut(){
        EventManager.TriggerEvent("SetZoomOutCamera", null, "InternalTriggerCtrl");
    }
    
  

    private void AttackPlayerBtn(){
        EventManager.TriggerEvent("StartAnimationAttack", null, "InternalTriggerCtrl");
    }

    private void JumpPlayerBtn(){
        EventManager.TriggerEvent("StartAnimationJumpHole", null, "InternalTriggerCtrl");
    }

    private void ShieldStartPlayerBtn(){
        EventManager.TriggerEvent("StartAnimationShiledInit", null, "InternalTriggerCtrl");
    }

    private void ShieldStopPlayerBtn(){
        EventManager.TriggerEvent("StartAnimationShiledEnd", null, "InternalTriggerCtrl");
    }
    
    private void CameraZoomIn(){
        EventManager.TriggerEvent("SetZoomInCamera", null, "InternalTriggerCtrl");
    }
}
