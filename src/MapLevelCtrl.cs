using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class MapLevelCtrl : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

}
