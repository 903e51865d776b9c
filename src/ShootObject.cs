/*
 * Pushes its Rigidbody2D with one impulse of shoot_ on every enable; Awake fetches the body first.
 */
using UnityEngine;

public class ShootObject : MonoBehaviour
{
    Rigidbody2D rb;
    public Vector2 shoot_ = new Vector2(0,0);

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void OnEnable() 
    {        
        rb.AddForce(shoot_, ForceMode2D.Impulse);    
    }
}
