/*
 * Shows or clears a scene name on the Text of the same object. Start must run first, because it
 * caches that Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSceneNameCtrl : MonoBehaviour {

    private Text MyTxt;

    public void SetSceneName(string val) {
        MyTxt.text = val;
    }

    public void ClearSceneName() {
        MyTxt.text = string.Empty;
    }

    // Use this for initialization
    void Start () {
        MyTxt = GetComponent<Text>();
    }
}
