/*
 * A Cinemachine impulse source kept as one static instance, so other code can shake the camera
 * through InternalGenerateImpulse. Any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;
using Cinemachine;

public class InternalCameraImpulseCtrl : CinemachineImpulseSource
{
    public static InternalCameraImpulseCtrl instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    public void InternalGenerateImpulse()
    {
        GenerateImpulse();
    }

}
