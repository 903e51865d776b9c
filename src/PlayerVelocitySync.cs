using UnityEngine;

public class PlayerVelocitySync : MonoBehaviour
{
    private Rigidbody2D rb;
    public float coupling = 1.0f;

    /************************************************************* Initialize */

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        #if UNITY_EDITOR
                if(rb == null)
                {
                    Debug.LogError("ERROR - PlayerVelocitySync (line 26)");
                }
        #endif
    }

    /************************************************************ Logic (Solve) */

    void FixedUpdate ()
    {
        if( DispatcherCtrl.instance.playerCtrl.RbIsActive())
        {
            rb.velocity = new Vector3( DispatcherCtrl.instance.playerCtrl.GetRbVelocity().x * coupling, 0f);
        }
    }
}
