/*
 * Drives an archer enemy: it picks a fixed 0-or-1 mode at Start, reacts to named trigger zones
 * with animator triggers and sounds, and spawns arrows. Every trigger entry is first passed to the
 * EnemyCtrl on the same object, which handles shared hits and returns whether the enemy is still
 * alive. Only a living enemy reacts further.
 */
using UnityEngine;

public class Archer2Ctrl : MonoBehaviour
{
    public enum Behavior
    {
        Random, Static, Dynamic
    }
    public Behavior behavior;
    public Transform ArrowsCreatePosition;
    public GameObject ArrowObj;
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
                // The int overload of Random.Range excludes 2, so this yields 0 or 1, the same
                // values the two fixed modes set.
                random = Random.Range(0, 2);
                break;
        }
    }

    public void CreateArrow()
    {
        Vector3 pos = new Vector3(ArrowsCreatePosition.position.x, ArrowsCreatePosition.position.y + 0.8f, ArrowsCreatePosition.position.z);
        Instantiate(ArrowObj, pos, Quaternion.Euler(0, 180, 0));
        SoundEffectsCtrl.instance.MakeArrowAttackSound();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!enemyCtrl.MyOnTriggerEnter2D(other)) return;
        switch (other.name)
        {
            case "PT1":
                // Mode 1 sets the front attack and plays the arm sound in this first zone; mode 0
                // only starts running.
                if (random > 0)
                {
                    myAnimator.SetTrigger("set_attention");
                    myAnimator.SetTrigger("set_attack_front");
                    SoundEffectsCtrl.instance.MakeArrowArmSound();
                }
                else
                {
                    myAnimator.SetTrigger("set_run");
                }
                break;
            case "PT2.1":
            case "PT2.2":
            case "PT2.3":
                SoundEffectsCtrl.instance.MakeAttack1Sound();
                myAnimator.SetTrigger("set_attack_short");
                break;
        }
    }
}
