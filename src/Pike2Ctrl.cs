/*
 * Sets how one enemy type reacts to named trigger zones, with a 0-or-1 mode chosen at Start from
 * the Behavior setting. Trigger entries are first handed to the sibling EnemyCtrl, and the zone
 * reactions run only while it reports the enemy alive.
 */
using UnityEngine;

public class Pike2Ctrl : MonoBehaviour
{
    public enum Behavior {
        Random, Static, Dynamic
    }
    public Behavior behavior;
    private Animator myAnimator;
    private EnemyCtrl enemyCtrl;
    private int random;

    // Start is called before the first frame update
    void Start()
    {
        myAnimator = GetComponent<Animator>();
        enemyCtrl = GetComponent<EnemyCtrl>();
        switch (behavior)
        {
            case Behavior.Static:
                random = 1;
                break;
            case Behavior.Dynamic:
                random = 0;
                break;
            default:
                // Random.Range(0, 2) returns 0 or 1, because the int overload excludes its upper
                // bound.
                random = Random.Range(0, 2);
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!enemyCtrl.MyOnTriggerEnter2D(other)) return;
        if (other.name == "PT1")
        {
            if (random > 0)
            {
                myAnimator.SetTrigger("set_attention");
            }
            else
            {
                myAnimator.SetTrigger("set_run");
            }
        }
        else if (other.name == "PT2.1")
        {
            SoundEffectsCtrl.instance.MakeAttack1Sound();
            myAnimator.SetTrigger("set_attack_low");
        }
        else if (other.name == "PT2.2")
        {
            SoundEffectsCtrl.instance.MakeAttack1Sound();
            myAnimator.SetTrigger("set_attack_front");
        }
        else if (other.name == "PT2.3")
        {
            SoundEffectsCtrl.instance.MakeAttack1Sound();
            myAnimator.SetTrigger("set_attack_up");
        }
    }
}
