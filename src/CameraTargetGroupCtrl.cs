/*
 * Brings the VcamBoss camera to the front on InternalBossStart with priority 80, above the 10 that
 * CameraCtrl uses. It drops it to 1 on BossEnd so the previous camera resumes.
 */
using UnityEngine;
using Cinemachine;

public class CameraTargetGroupCtrl : InternalTriggerCtrl
{
    CinemachineVirtualCamera vcamBoss;

    void Start()
    {
        this.vcamBoss = GameObject.Find("VcamBoss").GetComponent<CinemachineVirtualCamera>();
    }

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "InternalBossStart":
                this.vcamBoss.Priority = 80;
                break;
            case "BossEnd":
                this.vcamBoss.Priority = 1;
                break;
        }
    }
}
