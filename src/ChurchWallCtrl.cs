/*
 * Tracks player bullet hits on a wall with five points of health, shown by the width and colour of
 * the WallHealthBar sprite. Each collision with an object named "Bullet(Clone)" costs one point.
 * The hit that reaches zero plays the broken-wall animation and raises GameEnd, and after BossEnd
 * all hits are ignored.
 */
using UnityEngine;

public class ChurchWallCtrl : InternalTriggerBasePersonas
{
    Animator myAnimator;
    SpriteRenderer healthBar;
    GameObject PlayerBar;
    Vector3 healthScale;
    bool boss_end;
    int max_collision = 5;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "BossEnd":
                this.boss_end = true;
                break;
        }
    }
    void Start()
    {
        myAnimator = GetComponent<Animator>();
        this.healthBar = GameObject.Find("WallHealthBar").GetComponent<SpriteRenderer>();
        this.healthScale = this.healthBar.transform.localScale;
        this.healthBar.material.color = Color.green;
    }

    void UpdateHealthBar()
    {
        if (this.max_collision < 0)
            return;

        // The bar fraction is max_collision / 5, computed as 20 × n × 0.01. With 3 points left,
        // the bar is 60% of its starting width and 60% of the way from red to green.
        this.healthBar.material.color = Color.Lerp(Color.red, Color.green, 20f * ((float)this.max_collision) * .01f);
        this.healthBar.transform.localScale = new Vector3(healthScale.x * (20f * ((float)this.max_collision) * .01f), healthScale.y, healthScale.z);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.boss_end)
            return;

        if (coll.gameObject.name == "Bullet(Clone)")
        {
            this.max_collision--;
            UpdateHealthBar();

            // Only the hit that lands exactly on zero ends the game. Later hits push the count
            // below zero, where UpdateHealthBar stops changing the bar.
            if(this.max_collision == 0)
            {
                this.myAnimator.SetTrigger("set_broken_wall");
                EventManager.TriggerEvent("GameEnd", null, "InternalTriggerCtrl");
            }
        }
    }
  
}
