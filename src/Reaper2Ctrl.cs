/*
 * Handles one enemy type's reactions to named trigger zones under the same rules as Mass2Ctrl. A
 * mode of 0 or 1 is fixed at Start, and the enemy does not react once the sibling EnemyCtrl
 * reports it dead.
 */
using UnityEngine;

public class Reaper2Ctrl : MonoBehaviour
{
    public enum Behavior
    {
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
                // Random gives 0 or 1 with equal odds, since the int overload of Random.Range
                // excludes 2.
                random = Random.Range(0, 2);
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!enemyCtrl.MyOnTriggerEnter2D(other)) return;
        switch (other.name)
        {
            case "PT1":
                if (random > 0)
                {
                    myAnimator.SetTrigger("set_attention");
                }
                else
                {
                    myAnimator.SetTrigger("set_run");
                }
                break;
            // Only mode 1 attacks here, and mode 0 attacks only in zones PT2.1 to PT2.3, so a
            // single instance never answers both.
            case "PT2.0":
                if (random > 0)
                {
                    myAnimator.SetTrigger("set_attack_front");
                }
                break;
            case "PT2.1":
            case "PT2.2":
            case "PT2.3":
                if (random == 0)
                {
                    SoundEffectsCtrl.instance.MakeAttack1Sound();
                    myAnimator.SetTrigger("set_attack_short");
                }
                break;
        }
    }
}
