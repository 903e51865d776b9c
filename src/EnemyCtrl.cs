/*
 * Holds the state every enemy type shares: health, alive and active flags, movement and reactions
 * to weapon hits. Type controllers pass their trigger entries to MyOnTriggerEnter2D. It sorts stop
 * zones, the activation zone PT0 and weapon contacts, and returns the alive flag to tell the
 * controller whether to go on. FixedUpdate moves the body only while the animator plays "run".
 */
using UnityEngine;

public class EnemyCtrl : InternalTriggerBasePersonas
{
    public GameObject CoinObj;
    public Vector2 ForceMovement = new Vector2(0f, 0f);
    public int life_counter = 2;
    private bool alive = true;
    private Rigidbody2D rb;
    private Animator myAnimator;
    private bool active = false;

    /// <summary>
    /// KillActiveEnemies affects only enemies that have entered PT0; unlike killProcess, it drops
    /// no coin and leaves alive true.
    /// </summary>
    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "GameEnd":
                myAnimator.SetTrigger("set_idle");
                break;
            case "KillActiveEnemies":
                if (!active) break;
                myAnimator.SetTrigger("set_kill");
                SoundEffectsCtrl.instance.MakePain2Sound();
                gameObject.layer = 12;
                break;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
    }

    void CreateCoin()
    {
        GameObject obj = Instantiate(CoinObj, transform.position, transform.rotation);
        Destroy(obj, 10);
    }

    void SetEnemyIdle()
    {
        myAnimator.SetTrigger("set_idle");
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }

    void killProcess()
    {
        // A weight of 0 makes the Attack layer contribute nothing, so its motion no longer shows
        // over the kill animation.
        myAnimator.SetLayerWeight(myAnimator.GetLayerIndex("Attack"), 0);
        myAnimator.SetTrigger("set_kill");
        SoundEffectsCtrl.instance.MakePain2Sound();
        CreateCoin();
        alive = false;
        gameObject.layer = 12;
    }

    void WeaponTrigger(Collider2D other)
    {
        // Ignoring hits once dead keeps a second kill from replaying the sound or dropping more
        // coins.
        if (!alive) return;
        if (other.name == "special_colider" || other.name == "special_sword")
        {
            killProcess();
        }
        else if (other.name == "axe(Clone)")
        {
            // With the default life_counter of 2, the first axe hit lowers it to 1 and plays a
            // kick, and the second axe hit kills.
            if (life_counter > 1)
            {
                life_counter--;
                myAnimator.SetTrigger("set_kick");
            }
            else
            {
                killProcess();
            }
        }
        else if (other.name == "Player")
        {
            // Player contact lowers the counter with no floor and never kills by itself; after one
            // contact, a single axe hit finds the counter at 1 or less and kills.
            life_counter--;
            myAnimator.SetTrigger("set_kick");
        }
        else if (other.name == "axe_special1(Clone)" || other.name == "pike(Clone)" ||
            other.name == "pike_special1(Clone)" || other.name == "pickaxe_special1(Clone)" ||
            other.name == "crossbow_special1(Clone)" || other.name == "Pickaxe_Player(Clone)" ||
            other.name == "Crossbow_Player(Clone)")
        {
            killProcess();
        }
    }

    public bool MyOnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Contains("TriggerEnemyStop"))
        {
            SetEnemyIdle();
            myAnimator.SetTrigger("set_attention");
        }
        else if (other.name == "PT0")
        {
            active = true;
        }
        else
        {
            WeaponTrigger(other);
        }
        // A hit that kills returns false at once, so the calling controller skips its own zone
        // reaction for that contact.
        return alive;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "SceneLimit")
        {
            DestroyObject();
        }
    }

    void FixedUpdate()
    {
        if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("run"))
        {
            rb.velocity = new Vector2(ForceMovement.x, rb.velocity.y);
        }
        else
        {
            // Outside "run", both velocity components are zeroed on every physics step, vertical
            // included.
            rb.velocity = new Vector2(0, 0);
        }
    }
}
