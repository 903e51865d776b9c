/*
 * Sets the Text font size once at start to the screen width divided by Factor, using integer
 * division, for example 1080 / 22 = 49.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontSizeCtrl : MonoBehaviour
{
    Text MyTxt;
    public int Factor = 22;
    void Start()
    {
        MyTxt = gameObject.GetComponent<Text>();
        MyTxt.fontSize = Screen.width / Factor;
    }
}
