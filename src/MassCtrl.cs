/*
 * Drives one character's reactions to 2D trigger contacts, matched by collider name, by firing
 * Animator triggers, playing sounds through the SoundEffectsCtrl singleton and spawning a coin on
 * death. The alive flag gates every contact: each hit clears it, and only non-fatal hits schedule
 * SpecialLifeDebounce to restore it, so a killed character ignores all later contacts. myAnimator
 * is fetched in Start, so the handlers need Start to have run first.
 */
using UnityEngine;

/// <summary>
/// Mass controller.
/// </summary>
public class MassCtrl : InternalTriggerBasePersonas
{
    public GameObject CoinObj;

    // Specific Components
    private Animator myAnimator;

    /// <summary>
    /// Either 0 or 1, because the integer Random.Range excludes its upper bound. It is rolled once,
    /// and at PT1 a 1 plays the attention sound and animation while a 0 runs.
    /// </summary>
    private int random;

    // Control variables
    private bool active;

    /// <summary>
    /// The life counter.
    /// </summary>
    public int life_counter = 2;

    private bool alive = true;

    /// <summary>
    /// Raises the internal trigger event. This is used when a communication is
    /// needed between scenes.
    /// </summary>
    /// <param name="eventName">Event name.</param>
    /// <param name="payload">Payload.</param>
    public override void InternalTrigger( string eventName = null, string payload = null )
    {
        switch ( eventName )
        {
        case "GameEnd":
            myAnimator.SetTrigger( "mass_idle" );
            break;

        case "KillActiveEnemies":
            // Set only after a PT0 contact and never cleared.
            if ( active )
            {
                myAnimator.SetTrigger( "mass_kill" );
                SoundEffectsCtrl.instance.MakePain2Sound();
                this.gameObject.layer = 12;
            }

            break;
        }
    }

    private void Start()
    {
        myAnimator = GetComponent<Animator>();

        random = Random.Range( 0, 2 );
    }

    /// <summary>
    /// Creates the coin.
    /// </summary>
    private void CreateCoin()
    {
        GameObject myCoin = (GameObject) Instantiate( CoinObj, transform.position, transform.rotation );
        // The coin is removed after 10 seconds if it still exists.
        Destroy( myCoin, 10f );
    }

    private void SpecialLifeDebounce()
    {
        alive = true;
    }

    private void OnTriggerEnter2D( Collider2D other )
    {
        if ( !alive )
        {
            return;
        }

        // PT0 is not part of the else-if chain, so it also reaches MyOnTriggerEnter2D below, where
        // no branch matches it.
        if ( other.name == "PT0" )
            active = true;
        if ( other.name == "PT1" )
        {
            if ( random > 0 )
            {
                SoundEffectsCtrl.instance.MakeArrowArmSound();
                myAnimator.SetTrigger( "mass_attention" );
            }
            else
            {
                myAnimator.SetTrigger( "mass_run" );
            }
        }
        else if ( other.name == "PT2.1" )
        {
            SoundEffectsCtrl.instance.MakeAttack2Sound();
            myAnimator.SetTrigger( "mass_attack" );
        }
        else if ( other.name == "PT2.2" )
        {
            SoundEffectsCtrl.instance.MakeAttack2Sound();
            myAnimator.SetTrigger( "mass_attack" );
        }
        else if ( other.name == "special_colider" || other.name == "special_sword" )
        {
            // Kills at once, whatever life_counter holds, and skips the pain sound.
            myAnimator.SetTrigger( "mass_kill" );
            CreateCoin();
            alive = false;
            this.gameObject.layer = 12;
        }
        else
        {
            MyOnTriggerEnter2D( other );
        }
    }

    private void MyOnTriggerEnter2D( Collider2D other )
    {
        if ( !alive )
        {
            return;
        }

        if ( other.name == "axe(Clone)" )
        {
            // Starting from 2, the first axe hit leaves 1 with a kick and restores alive after 0.1
            // s. The second hit fails the test and kills.
            if ( life_counter > 1 )
            {
                Invoke( "SpecialLifeDebounce", 0.1f );
                life_counter--;
                myAnimator.SetTrigger( "mass_kick" );
            }
            else
            {
                myAnimator.SetTrigger( "mass_kill" );
                SoundEffectsCtrl.instance.MakePain2Sound();
                CreateCoin();
                this.gameObject.layer = 12;
            }

            // In the kill branch nothing restores this, so the character stays inert.
            alive = false;
        }
        else if ( other.name == "Player" )
        {
            Invoke( "SpecialLifeDebounce", 0.2f );
            // Player contact decrements without a check or kill. One touch from 2 means the next
            // axe hit kills.
            life_counter--;
            myAnimator.SetTrigger( "mass_kick" );
            alive = false;
        }
        else if ( other.name == "axe_special1(Clone)" || other.name == "pike(Clone)"
            || other.name == "pike_special1(Clone)" || other.name == "pickaxe_special1(Clone)"
            || other.name == "crossbow_special1(Clone)" || other.name == "Pickaxe_Player(Clone)"
            || other.name == "Crossbow_Player(Clone)" )
        {
            myAnimator.SetTrigger( "mass_kill" );
            SoundEffectsCtrl.instance.MakePain2Sound();
            CreateCoin();
            alive = false;

            this.gameObject.layer = 12;
        }
    }

    public void DestroyObject()
    {
        Destroy( gameObject );
    }
}
