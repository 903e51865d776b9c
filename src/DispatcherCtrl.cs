/*
 * Holds one scene-wide set of references to the player, camera and optional elevator controllers,
 * looked up by object name when the first instance wakes. Extra instances destroy themselves.
 */
using UnityEngine;

public class DispatcherCtrl : MonoBehaviour
{    
    public static DispatcherCtrl instance;

    [HideInInspector] public Player2Ctrl playerCtrl;
    [HideInInspector] public ElevatorCtrl elevatorCtrl;
    [HideInInspector] public CameraCtrl cameraCtrl;

    void Initialize() 
    {
        playerCtrl = GameObject.Find("Player").GetComponent<Player2Ctrl>();
        // The elevator is optional, but the Player and Main Camera objects must exist.
        if (GameObject.Find("Elevator")) elevatorCtrl = GameObject.Find("Elevator").GetComponent<ElevatorCtrl>();
        cameraCtrl = GameObject.Find("Main Camera").GetComponent<CameraCtrl>();
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            Initialize();
        }
        else
        {
            Destroy(gameObject);
        }        
    }
}
