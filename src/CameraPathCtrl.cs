/*
 * On Start, moves this object along the iTweenPath named in the inspector at a linear pace over
 * time seconds. moveComplete is the empty callback that iTween calls by name.
 */
using UnityEngine;

public class CameraPathCtrl : MonoBehaviour
{
    public string path = "";
    public float time = 5;

    public void InitPath(string path, float time)
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "easeType", "linear", "time", time, "oncomplete", "moveComplete"));
    }

    public void moveComplete()
    {
    }

    void Start()
    {
        InitPath(this.path, this.time);
    }
}
