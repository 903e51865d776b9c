/*
 * Moves a Rigidbody2D vertically at a fixed speed once an elevator-start or boss-start event
 * arrives, and turns on camera Y following at the same time. On "GameEnd" it stops the body and
 * turns camera following off. Touching a trigger named "TriggerElevatorEnd" sends the boss-end and
 * elevator-end events.
 */
using UnityEngine;

public class ElevatorCtrl : InternalTriggerBasePersonas {

    private Rigidbody2D rb;
    private bool move_start = false;
    public Vector2 ForceMovement = new Vector2(0f, 0f);

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "InternalBossStart":
            case "InternalElevatorStart":
                {
                    move_start = true;
                    EventManager.TriggerEvent("CameraSyncY_Enable", null);
                    return;
                }
            case "GameEnd":
                {
                    move_start = false;
                    EventManager.TriggerEvent("CameraSyncY_Disable", null);
                    rb.velocity = new Vector2(0, 0);
                    break;
                }
        }
    }

    public Vector3 GetRbVelocity()
    {
        return rb.velocity;
    }

    public bool RbIsActive()
    {
        // Uses Unity's overloaded bool conversion, so a missing or destroyed body counts as false.
        return rb ? true : false;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "TriggerElevatorEnd")
        {
            EventManager.TriggerEvent("BossEnd", null);
            EventManager.TriggerEvent("InternalElevatorEnd", null);
        }
    }

    void FixedUpdate()
    {
        if (move_start)
        {
            // Only the y component of ForceMovement is applied, and it is reapplied every physics
            // step. The current x velocity is kept.
            rb.velocity = new Vector2(rb.velocity.x, ForceMovement.y);
        }
    }
}
