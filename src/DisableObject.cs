/*
 * Deactivates its own game object as soon as Start runs.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive( false );
    }
}
