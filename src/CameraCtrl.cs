/*
 * Switches between Cinemachine virtual cameras by setting priorities, where the camera with the
 * highest priority is live and 10 marks the active one. On a first run, Start shows the logo
 * camera for 2 seconds and then the zoomed-in view. Named events move the view between zoom-in and
 * zoom-out, an elevator view and a second zoom pair that is used after the elevator. GetZoomActive
 * reports the current zoom back as an event.
 */
using UnityEngine;
using Cinemachine;

public class CameraCtrl : InternalTriggerCtrl
{
    bool zoomState;
    CinemachineVirtualCamera vcamLogo;
    CinemachineVirtualCamera vcamZoomIn;
    CinemachineVirtualCamera vcamZoomOut;
    CinemachineVirtualCamera vcamZoomOut2;
    CinemachineVirtualCamera vcamZoomIn2;
    CinemachineVirtualCamera vcamElevator;

    void Start()
    {
        this.vcamLogo = GameObject.Find("VcamLogo").GetComponent<CinemachineVirtualCamera>();
        this.vcamZoomIn = GameObject.Find("VcamZoomIn").GetComponent<CinemachineVirtualCamera>();
        this.vcamZoomOut = GameObject.Find("VcamZoomOut").GetComponent<CinemachineVirtualCamera>();
        this.vcamElevator = GameObject.Find("VcamElevator").GetComponent<CinemachineVirtualCamera>();
        this.vcamZoomOut2 = GameObject.Find("VcamZoomOut2").GetComponent<CinemachineVirtualCamera>();
        this.vcamZoomIn2 = GameObject.Find("VcamZoomIn2").GetComponent<CinemachineVirtualCamera>();

        // On a first entry the logo camera leads, and ChangePriority, called by name through
        // Invoke, hands over to the zoom-in camera after 2 seconds. Otherwise the zoom-in camera
        // leads at once.
        if (Database.instance.DbGet_FirstIn(""))
        {
            this.vcamLogo.Priority = 10;
            Invoke("ChangePriority", 2f);
        } else
        {
            this.vcamLogo.Priority = 1;
            this.vcamZoomIn.Priority = 10;
        }
    }

    private void ChangePriority()
    {
        this.vcamLogo.Priority = 1;
        this.vcamZoomIn.Priority = 10;
    }

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "SetZoomInCamera":
                // The zoom pair that is already live is kept. After InternalElevatorEnd raises
                // ZoomOut2 to 10, zooming in goes to ZoomIn2 rather than ZoomIn, and a later
                // zoom-out sees ZoomIn2 at 10 and returns to ZoomOut2.
                if (this.vcamZoomOut2.Priority == 10)
                {
                    this.vcamZoomIn2.Priority = 10;
                } else
                {
                    this.vcamZoomIn.Priority = 10;
                }
                this.vcamZoomOut.Priority = 2;
                this.vcamZoomOut2.Priority = 2;
                // zoomState is true while zoomed out, and GetZoomActive sends it as "True" or
                // "False".
                this.zoomState = false;
                break;
            case "SetZoomOutCamera":
                if (this.vcamZoomIn2.Priority == 10)
                {
                    this.vcamZoomOut2.Priority = 10;
                }
                else
                {
                    this.vcamZoomOut.Priority = 10;
                }
                this.vcamZoomIn.Priority = 2;
                this.vcamZoomIn2.Priority = 2;
                this.zoomState = true;
                break;
            case "GetZoomActive":
                EventManager.TriggerEvent("ZoomState", this.zoomState.ToString(), "InternalTriggerCtrl");
                break;
            case "LevelStartPosition":
                this.vcamLogo.Priority = 1;
                this.vcamZoomIn.Priority = 2;
                this.vcamZoomOut.Priority = 10;
                break;
            case "InternalElevatorStart":
                this.vcamLogo.Priority = 1;
                this.vcamZoomIn.Priority = 2;
                this.vcamZoomOut.Priority = 3;
                this.vcamElevator.Priority = 10;
                break;
            case "InternalElevatorEnd":
                this.vcamLogo.Priority = 1;
                this.vcamZoomIn.Priority = 2;
                this.vcamElevator.Priority = 1;
                this.vcamZoomOut.Priority = 1;
                this.vcamZoomOut2.Priority = 10;
                break;
        }
    }
}
