/*
 * Sets a LayoutElement's minimum size once at start as fractions of the screen size. For example,
 * 0.5 and 0.5 on a 1920 by 1080 screen give a minimum of 960 by 540.
 */
using UnityEngine;
using UnityEngine.UI;


public class GUIScaler : MonoBehaviour
{
    LayoutElement layoutElement;
    public float widthProp = 0.5f;
    public float heightProp = 0.5f;
    void Start()
    {
        layoutElement = gameObject.GetComponent<LayoutElement>();
        layoutElement.minHeight = Screen.height * heightProp;
        layoutElement.minWidth = Screen.width * widthProp;
        
    }

}
