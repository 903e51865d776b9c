using UnityEngine;

// Sets the control for the player collect the
// Axes in the meele spactial attack
public class PlayerCatchWeaponsCtrl : MonoBehaviour {

	// Skips the pickup sound when set
	public bool suppress_sound;

	// Destroy the gameObject when the timer fires
	private void DestroyObjTimer() {
		Destroy (gameObject);
		// Cancelling is needed only because InvokeRepeating is used, so the timer does not fire
		// again.
		CancelInvoke ("DestroyObjTimer");
	}

	// Destroy the obkect if the player has touch
	private void OnTriggerEnter2D(Collider2D other) {
		// Circle capsule collider form Player2DPhysics.prfb
		if (other.name == "Player") {

            if (!suppress_sound) {
                SoundEffectsCtrl.instance.MakeMagic2Sound();
            }

			// Destroy function by timer
            InvokeRepeating("DestroyObjTimer", 0.2F, 10F);
        }
	}
}
