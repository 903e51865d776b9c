/*
 * Destroys its own GameObject when it collides with an object named "Knight" or "wagon";
 * DestroyObject is public for other callers too.
 */
using UnityEngine;

public class WeaponSpecialCtrl : MonoBehaviour
{
    /******************************************************** Utility functions */

    public void DestroyObject()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.name == "Knight" || coll.gameObject.name == "wagon")
        {
            DestroyObject();
        }
    }
}
