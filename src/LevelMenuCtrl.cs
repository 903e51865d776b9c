/*
 * Start has an empty body, so this component does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelMenuCtrl : MonoBehaviour
{
    void Start() {
            
    }
}
