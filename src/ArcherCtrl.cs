/*
 * Drives one archer enemy from the trigger colliders it touches: a zone named PT0 marks it active,
 * PT1 starts either a ranged attack or a run, the PT2 zones start close attacks, and named weapon
 * objects hurt or kill it. While alive is false every trigger is ignored. A weapon kill leaves it
 * false and moves the object to layer 12, while a player touch or a survived axe hit clears it
 * again through a delayed SpecialLifeDebounce call. Broadcast GameEnd and KillActiveEnemies events
 * arrive through the inherited InternalTrigger override.
 */
using UnityEngine;

public class ArcherCtrl : InternalTriggerBasePersonas
{
    public Transform ArrowsCreatePosition;
    public GameObject ArrowObj;
    public GameObject CoinObj;
    public bool StaticObj;

    [HideInInspector] private Animator myAnimator;

    /// <summary>
    /// Set to 0 or 1 in Start, since Random.Range with int bounds excludes 2. A value of 1 means
    /// this archer shoots at PT1, and 0 means it runs.
    /// </summary>
    int random;
    bool active; 
    bool alive = true;
    /// <summary>
    /// Counts the hits an axe may take before a kill. At 1, the first axe hit kills, and each
    /// player touch also lowers it.
    /// </summary>
    int life_counter = 1;

    public override void InternalTrigger(string eventName=null, string payload=null)
    {
        switch(eventName) 
        {
            case "GameEnd":
                myAnimator.SetTrigger("archer_idle");      
                break;   
            case "KillActiveEnemies":
                // Only archers that have touched PT0 react, so ones not yet reached are left as
                // they are.
                if (active) {
                    myAnimator.SetTrigger("archer_kill");
                    SoundEffectsCtrl.instance.MakePain2Sound();
                    gameObject.layer = 12;
                }
                break;       
        }
    }

    void Start()
    {
        myAnimator = GetComponent<Animator>();

        // Static archers always attack and never drop coins.
        if (StaticObj) random = 1;
        else random = Random.Range(0, 2);
    }

    public void CreateArrow()
    {
        Vector3 temp = new Vector3(ArrowsCreatePosition.position.x, ArrowsCreatePosition.position.y + 0.8f, ArrowsCreatePosition.position.z);
        Instantiate(ArrowObj, temp, ArrowsCreatePosition.rotation);
        SoundEffectsCtrl.instance.MakeArrowAttackSound();      
    }

    void CreateCoin()
    {
        if (StaticObj) return;
        GameObject go = Instantiate(CoinObj, transform.position, transform.rotation) as GameObject;
        // Schedules the coin's removal 10 seconds later.
        Destroy(go, 10);
    }

    void SpecialLifeDebounce()
    {
        // The hit handlers invoke this after a delay, which reopens the archer to triggers once
        // the short hit window ends.
        alive = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!alive) return;
                
        // This check is separate from the chain below, so a PT0 contact also falls to its last
        // branch, where MyOnTriggerEnter2D ignores that name.
        if (other.name == "PT0")
        {   
            active = true; 
        }
        if (other.name == "PT1")
        {           
            if (random > 0)
            {
                SoundEffectsCtrl.instance.MakeArrowArmSound();
                myAnimator.SetTrigger("archer_attack");
            }
            else
            {
                myAnimator.SetTrigger("archer_run");
            }
        }     
        else if (other.name == "PT2.1")
        {           
            SoundEffectsCtrl.instance.MakeAttack2Sound();
            myAnimator.SetTrigger("short_attack_up");         
        }
        else if (other.name == "PT2.2")
        {           
            SoundEffectsCtrl.instance.MakeAttack2Sound();
            myAnimator.SetTrigger("short_attack_front");         
        }   
        else if (other.name == "special_colider" | other.name == "special_sword")
        {
            myAnimator.SetTrigger("archer_kill");
            SoundEffectsCtrl.instance.MakePain2Sound();
            CreateCoin();
            alive = false;
            gameObject.layer = 12;
        }     
        else
        {
            MyOnTriggerEnter2D(other);
        }
    } 
    void MyOnTriggerEnter2D(Collider2D other)
    {
        if (!alive) return;
        if (other.name == "axe(Clone)")
        {
            // Example: with life_counter at 2, an axe hit plays the kick, drops the count to 1 and
            // reopens after 0.1 seconds; the next axe hit kills.
            if (life_counter <= 1)
            {
                myAnimator.SetTrigger("archer_kill");
                SoundEffectsCtrl.instance.MakePain2Sound();
                CreateCoin();
                gameObject.layer = 12;
            }
            else
            {
                myAnimator.SetTrigger("archer_kick");
                Invoke("SpecialLifeDebounce", 0.1f);
                life_counter--;
            }
            alive = false;
        }
        else if (other.name == "Player") 
        { 
            // A player touch blocks triggers for 0.2 seconds and uses up one life, so an archer
            // touched once dies to its next axe hit.
            Invoke("SpecialLifeDebounce", 0.2f);
            life_counter--;
            myAnimator.SetTrigger("archer_kick");
            alive = false;
        }
        else if (other.name == "axe_special1(Clone)" | other.name == "pike(Clone)" | other.name == "pike_special1(Clone)" | other.name == "pickaxe_special1(Clone)" | other.name == "crossbow_special1(Clone)" | other.name == "Pickaxe_Player(Clone)" | other.name == "Crossbow_Player(Clone)")
        {
            myAnimator.SetTrigger("archer_kill");
            SoundEffectsCtrl.instance.MakePain2Sound();
            CreateCoin();
            alive = false;
            gameObject.layer = 12;
        }
    }
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
