/*
 * Runs a boss catapult with a health bar: leaving PT0 starts its animation cycle, and the public
 * Set…Ok methods advance the animator and fire bullets. Each axe(Clone) that leaves its trigger
 * costs one hit. The bar shrinks and reddens with the hits that remain, and reaching zero plays
 * the death animation and broadcasts BossEnd.
 */
using UnityEngine;

public class CatapultCtrl : MonoBehaviour {
    public Transform BulletsCreatePosition;
    public GameObject BulletObj;

    [HideInInspector] private Animator myAnimator;

    SpriteRenderer healthBar;
    /// <summary>
    /// Hits remaining, counted down from 15 by axe exits.
    /// </summary>
    float max_collision = 15;
    GameObject PlayerBar;
    Vector3 healthScale;

    void Start()
    {
        myAnimator = GetComponent<Animator>();
        healthBar = GameObject.Find("CatapultHealthBar").GetComponent<SpriteRenderer>();
        // Keeps the original scale so the bar's width can be scaled as a share of it.
        healthScale = healthBar.transform.localScale;
        healthBar.material.color = Color.green;
    }

    void CreateBullet()
    {
        // The bullet takes the prefab's own rotation, not the spawn point's.
        Instantiate(BulletObj, BulletsCreatePosition.position, BulletObj.transform.rotation);
    }

    void UpdateHealthBar() 
    {
        // Once the count is below zero, the bar keeps its last empty state.
        if(max_collision<0)
            return;
        // The factor is the share left of the 15 starting hits: full width and green at 15, none at 0.
        healthBar.material.color = Color.Lerp(Color.red, Color.green, max_collision/15f);      
        // With 6 hits left, the bar is 0.4 of its starting width.
        healthBar.transform.localScale = new Vector3(healthScale.x * (max_collision/15f),healthScale.y,healthScale.z);
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }
    public void SetArmOk()
    {
        myAnimator.SetTrigger("Arm_ok"); 
    }
    public void SetLoadOk()
    {
        SoundEffectsCtrl.instance.MakeCatapultLaunchSound();
        myAnimator.SetTrigger("Load_ok"); 
    }
    public void SetAttackOk()
    {
        CreateBullet();
        myAnimator.SetTrigger("Attack_ok"); 
        SoundEffectsCtrl.instance.MakeCatapultLoadSound();
    }
    public void SetDeathOk()
    {
        myAnimator.SetTrigger("Death"); 
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "PT0")
        {
            myAnimator.SetTrigger("StartAnimation");
            SoundEffectsCtrl.instance.MakeCatapultLoadSound();
        }  
        else
        {
            MyOnTriggerExit2D(other);
        }
    }
    void MyOnTriggerExit2D(Collider2D other)
    {
        if (other.name == "axe(Clone)")
        {
            max_collision -= 1;
            UpdateHealthBar();
            // Only the hit that lands exactly on zero triggers death and BossEnd; later hits push
            // the count below zero.
            if(max_collision==0) 
            {
                SetDeathOk();
                EventManager.TriggerEvent("BossEnd", null, "InternalTriggerCtrl");
            }
        }
    }
}
