/*
 * Moves a boat sideways during the boat section. InternalBossStart sets a horizontal speed of 8
 * units per second and starts the move animation, and FixedUpdate applies that speed on each
 * physics step. Touching the TriggerBoatEnd collider stops the boat and raises BossEnd and
 * InternalBoatEnd, and GameEnd also stops it.
 */
using UnityEngine;

public class BoatCtrl : InternalTriggerBasePersonas
{
    Animator myAnimator;
    Rigidbody2D rb;
    /// <summary>
    /// Only x is used; the vertical velocity is left to physics.
    /// </summary>
    Vector2 ForceMovement = new Vector2(0, 0);

    void Start()
    {
        this.myAnimator = GetComponent<Animator>();
        this.rb = GetComponent<Rigidbody2D>();
    }

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch(eventName)
        {
            case "InternalBossStart":
                Initialize();
                break;
            case "GameEnd":
                this.ForceMovement.x = 0;
                break;
        }
    }

    private void Initialize()
    {
        this.ForceMovement.x = 8;
        this.myAnimator.SetTrigger("move_boat");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "TriggerBoatEnd")
        {
            EventManager.TriggerEvent("BossEnd", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("InternalBoatEnd", null, "InternalTriggerCtrl");
            this.ForceMovement.x = 0;
            this.myAnimator.SetTrigger("end_boat");
        }
    }

    void FixedUpdate()
    {
        this.rb.velocity = new Vector2(this.ForceMovement.x, rb.velocity.y);
    }
}
