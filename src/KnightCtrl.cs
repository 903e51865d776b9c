/*
 * Moves a knight enemy. Touching PT0 starts its run animation, and from then on each physics step
 * sets its horizontal speed, until a GameEnd broadcast idles it and stops the updates. JumpFull
 * launches it only while a line to CheckGround hits the Ground layer.
 */
using UnityEngine;

public class KnightCtrl : InternalTriggerBasePersonas
{
    public GameObject CheckGround;
    public Vector2 ForceMovement = new Vector2(0,0); 
    public Vector2 Jump_force_ = new Vector2(0,1);
    
    [HideInInspector] private Animator myAnimator;
    [HideInInspector] private Rigidbody2D rb;

    bool active;
    bool alive = true;

    public override void InternalTrigger(string eventName=null, string payload=null)
    {
        switch(eventName) 
        {
            case "GameEnd":
                myAnimator.SetTrigger("knight_idle");
                active = false;      
                break;        
        }
    }
    bool GroungCheck()
    {
        bool result = false;
        // The mask shifts 1 by the Ground layer index, so only that layer can count as ground.
        if (Physics2D.Linecast(transform.position, CheckGround.transform.position, 1 << LayerMask.NameToLayer("Ground")))
        {
            result = true;
        }
        return result;
    }
    void DestroyWolf()
    {
        Destroy(gameObject);
    }
    void JumpFull()
    {
        if (GroungCheck()) 
        {    
            // The jump replaces both velocity components with Jump_force_.
            rb.velocity = new Vector2(Jump_force_.x, Jump_force_.y);        
        }          
    }
    void Start()
    {
        myAnimator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!alive) return;
        
        if (other.name == "PT0")
        {
            myAnimator.SetTrigger("kinght_run");
            active = true;
        }
    }
     
    void FixedUpdate()
    {
        // Vertical speed is kept, so gravity and jumps still act.
        if (active) 
            rb.velocity = new Vector2(ForceMovement.x, rb.velocity.y); 
    }
}
