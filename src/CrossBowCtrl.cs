/*
 * Drives a crossbow enemy from trigger contacts: PT0 marks it active, PT1 always starts an attack
 * with its arm sound, and each listed weapon object kills it in one hit. A death sets alive to
 * false, so later triggers are ignored, and moves the object to layer 12. No coin is dropped, and
 * nothing sets alive back. Broadcast GameEnd and KillActiveEnemies events arrive through the
 * inherited InternalTrigger override.
 */
using UnityEngine;

public class CrossBowCtrl : InternalTriggerBasePersonas
{
    public Transform ArrowsCreatePosition;
    public GameObject ArrowObj;

    [HideInInspector] private Animator myAnimator;

    bool active;
    bool alive = true;

    public override void InternalTrigger(string eventName=null, string payload=null)
    {
        switch(eventName) 
        {
            case "GameEnd":
                myAnimator.SetTrigger("crossbow_idle");       
                break;
            case "KillActiveEnemies":
                // Only crossbows that have touched PT0 die from this broadcast.
                if (active) {
                    myAnimator.SetTrigger("crossbow_die");
                    SoundEffectsCtrl.instance.MakePain2Sound();
                    gameObject.layer = 12;
                }
                break; 
        }
    }
    
    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }

    public void CreateArrow()
    {
        // Arrows spawn 0.8 units above the marker and use its rotation.
        Vector3 temp = new Vector3(ArrowsCreatePosition.position.x, ArrowsCreatePosition.position.y + 0.8f, ArrowsCreatePosition.position.z);
        Instantiate(ArrowObj, temp, ArrowsCreatePosition.rotation);
        SoundEffectsCtrl.instance.MakeArrowAttackSound(); 
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!alive) return;
        
        if (other.name == "PT0")
        {
            active = true;
        }
        // This check is separate from the PT0 check, so a PT0 contact also reaches
        // MyOnTriggerEnter2D, which ignores it.
        if (other.name == "PT1")
        {
            SoundEffectsCtrl.instance.MakeArrowArmSound();
            myAnimator.SetTrigger("crossbow_attack");
        }  
        else if (other.name == "special_colider" | other.name == "special_sword")
        {
            myAnimator.SetTrigger("crossbow_die");
            SoundEffectsCtrl.instance.MakePain2Sound();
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
        
        // Unlike the archer, a single plain axe hit is fatal here.
        if (other.name == "axe(Clone)" | other.name == "axe_special1(Clone)" | other.name == "pike_special1(Clone)" | other.name == "pickaxe_special1(Clone)" | other.name == "crossbow_special1(Clone)" | other.name == "special_colider" | other.name == "pike(Clone)" | other.name == "Pickaxe_Player(Clone)" | other.name == "Crossbow_Player(Clone)")
        {
            SoundEffectsCtrl.instance.MakePain2Sound();
            myAnimator.SetTrigger("crossbow_die");
            alive = false;
            gameObject.layer = 12;
        }        
    }
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
