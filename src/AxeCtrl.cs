using UnityEngine;


// Controls the behaviuor after throw the axe
// Destroy when collide it with the gameobjects
// Plays a break particle after collide
public class AxeCtrl : MonoBehaviour {

	// Breaking state of the axe
	private Animator myAnimator;

	// Get the componet for the object in animaton
	void Awake() {
		myAnimator = GetComponent<Animator>();
	}

	// Destroy the object (used for the animation control)
	public void DestroyObject() {
		Destroy(gameObject);
	}

	// Check the collision in the sprite for different target, 
	// Posible values: Enemies, Ground, Trees and BlockWeapons.
	private void OnTriggerEnter2D(Collider2D other) {
		// The player and other thrown axes, whose clones are named "axe(Clone)", never break the
		// axe.
		if (other.name != "Player" && other.name != "axe(Clone)") {
            // Targets are matched by substring of the object name, so renaming enemies or scenery
            // stops the axe breaking on them.
            if (other.name.Contains ("Wolf") || other.name.Contains ("Archer") || 
                other.name.Contains ("Pikeman") || other.name.Contains ("Reaper") || 
                other.name.Contains ("Mass") || other.name.Contains ("Knight") || 
                other.name.Contains ("Crossbow") || other.name.Contains ("ground") ||
                other.name.Contains ("BlockWeapon") || other.name.Contains ("Church") || 
                other.name.Contains ("catapult1_0")) {
                // The break animation should end by calling DestroyObject through an animation
                // event.
                myAnimator.SetTrigger ("set_idle");
            }
		}
	}
}
