/*
 * Plays one-shot sound effects through a single shared instance. Awake keeps the first instance
 * and destroys any later copy. Start fetches the AudioSource and may schedule a repeating eagle
 * call. Every public Make...Sound method hands a fixed clip and base volume to MakeSound.
 * MakeSound scales that volume by the sound-effect level read from Database, so a level of zero
 * mutes all effects without any change to callers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundEffectsCtrl : MonoBehaviour
{
    /* Singleton */
    public static SoundEffectsCtrl instance;

    /* Events sounds */
    public AudioClip buttonClickSound;
    public AudioClip EagleSound;
    public AudioClip jump;
    public AudioClip pain1;
    public AudioClip pain2;
    public AudioClip pain3;
    public AudioClip pain4;
    public AudioClip arrow_attack;
    public AudioClip arrow_arm;
    public AudioClip attack1;
    public AudioClip attack2;
    public AudioClip attack3;
    public AudioClip attack4;
    public AudioClip attack5;
    public AudioClip attack6;
    public AudioClip coin;
    public AudioClip celebration;
    public AudioClip magic;
    public AudioClip magic2;
    public AudioClip special_giant;
    public AudioClip special_shield;
    public AudioClip arrow_ricochet;
    public AudioClip catapult_ricochet;
    public AudioClip catapult_launch;
    public AudioClip catapult_load;

    private AudioSource source;

    /************************************************************* Initialize */

    void Awake ()
    {
        // The first object to wake becomes the shared instance; any later one destroys its whole
        // GameObject, including the other components on it.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start ()
    {
        source = GetComponent<AudioSource>();

        // The eagle call is scheduled only if a clip is assigned when Start runs: first after 5
        // seconds, then every 30 seconds.
        if(EagleSound != null)
        {
            InvokeRepeating("EagleSoundTimer", 5.0f, 30.0f);
        }
    }

    void EagleSoundTimer()
    {
        MakeSound(EagleSound, 0.6f);
    }

    /************************************************************ Audio's code */

    public void MakeButtonClickSound()
    {
        MakeSound(buttonClickSound, 0.6f);
    }

    public void MakeJumpSound()
    {
        MakeSound(jump, 0.6f);
    }

    public void MakePain1Sound()
    {
        MakeSound(pain1, 0.6f);
    }

    public void MakePain2Sound()
    {
        MakeSound(pain2, 0.6f);
    }

    public void MakePain3Sound()
    {
        MakeSound(pain3, 0.6f);
    }

    public void MakePain4Sound()
    {
        MakeSound(pain4, 0.5f);
    }

    public void MakeArrowArmSound()
    {
        MakeSound(arrow_arm, 0.6f);
    }

    public void MakeArrowAttackSound()
    {
        MakeSound(arrow_attack, 0.6f);
    }

    public void MakeAttack1Sound()
    {
        MakeSound(attack1, 0.6f);
    }

    public void MakeAttack2Sound()
    {
        MakeSound(attack2, 0.6f);
    }

    public void MakeAttack3Sound()
    {
        MakeSound(attack3, 0.6f);
    }

    /// <summary>
    /// Attack4, Magic2 and the two specials use a base volume of 1, so only the stored level lowers
    /// them.
    /// </summary>
    public void MakeAttack4Sound()
    {
        MakeSound(attack4, 1f);
    }

    public void MakeAttack5Sound()
    {
        MakeSound(attack5, 0.4f);
    }

    public void MakeAttack6Sound()
    {
        MakeSound(attack6, 0.6f);
    }

    public void MakeCoinSound()
    {
        MakeSound(coin, 0.6f);
    }

    public void MakeCelebrationSound()
    {
        MakeSound(celebration, 0.6f);
    }

    public void MakeMagicSound()
    {
        MakeSound(magic, 0.6f);
    }

    public void MakeMagic2Sound()
    {
        MakeSound(magic2, 1f);
    }

    public void MakeSpecialGiantSound()
    {
        MakeSound(special_giant, 1f);
    }

    public void MakeSpecialShieldSound()
    {
        MakeSound(special_shield, 1f);
    }

    public void MakeArrowRicochetdSound()
    {
        MakeSound(arrow_ricochet, 0.6f);
    }

    public void MakeCatapultRicochetdSound()
    {
        MakeSound(catapult_ricochet, 0.05f);
    }

    public void MakeCatapultLaunchSound()
    {
        MakeSound(catapult_launch, 0.4f);
    }

    public void MakeCatapultLoadSound()
    {
        MakeSound(catapult_load, 0.4f);
    }

    /// <summary>
    /// Final volume is level times vol: a level of 0.5 with MakeAttack5Sound's 0.4 plays at 0.2.
    /// </summary>
    private void MakeSound(AudioClip originalClip, float vol = 1.0f)
    {
        float enable = Database.instance.DbGet_SoundEffectEnable("map");
        // The null check covers calls that arrive before Start has fetched the AudioSource, or an
        // object without one; such calls play nothing.
        if (enable != 0.0f && source != null)
        {
            /* Adjustable */
            source.PlayOneShot(originalClip, enable * vol );
        }
    }
}
