/*
 * Plays a catapult projectile's collision reactions: the ground object named ground1 (15) starts
 * its impact animation, and the Church object only plays a ricochet sound.
 */
using UnityEngine;

public class BulletCtrl : MonoBehaviour
{
    [HideInInspector] private Animator myAnimator;

    void Start()
    {
        myAnimator = GetComponent<Animator>();
    }
    public void DisableObject()
    {
        myAnimator.SetTrigger("set_bullet_idle");
        Destroy(gameObject);
    }
    
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "ground1 (15)")
        {
            myAnimator.SetTrigger("set_bullet_collision"); 
        } 
        else if (coll.gameObject.name == "Church")
        {
            SoundEffectsCtrl.instance.MakeCatapultRicochetdSound();   
        }   
    }
}
