/*
 * Turns map buttons and the SceneBack and SceneRestart events into scene-change transitions played
 * by the camera's Animator. Every public button method passes a different trigger name to
 * StartTransition. The mainCamenra field must be assigned in the scene so that Start can cache its
 * Animator before any button is pressed.
 */
using UnityEngine;

public class MapBtnCtrl : InternalTriggerCtrl {

	// Uses a hiden camera to init the scene change transition.
	public GameObject mainCamenra;
	private Animator mainCameraAnimator;

	public override void InternalTrigger(string eventName=null, string payload=null) {
		switch (eventName) {
			case "SceneBack":
				this.SceneBackBtn ();
				break;

			case "SceneRestart":
				this.SceneRestart ();
				break;
		}
	}

	// Use this for initialization
	void Start () {
		mainCameraAnimator = mainCamenra.GetComponent<Animator>();
	}

	private void StartTransition(string trans_name) {
		// Changes the scene from the phase menu
        Time.timeScale = 1;
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        EventManager.TriggerEvent("SoundTrackFadeOut", null, "InternalTriggerCtrl");
		mainCameraAnimator.SetTrigger(trans_name);
		// Kill the player on the map
		EventManager.TriggerEvent("PlayerKillProcess", null, "InternalTriggerCtrl");
	}

	public void SceneForBtn() {
		StartTransition ("start_trans_white_for");
	}


	public void SceneBackBtn() {
		StartTransition ("start_trans_white_back");
	}

	public void SceneFase2Btn() {
		StartTransition ("start_fase_2");
	}

	public void SceneFase3Btn() {
		StartTransition ("start_fase_3");
	}

	public void SceneFase4Btn() {
		StartTransition ("start_fase_4");
	}

	public void SceneFase5Btn() {
		StartTransition ("start_fase_5");
	}

	public void SceneFase6Btn() {
		StartTransition ("start_fase_6");
	}

	public void SceneRestart() {
		StartTransition ("restart");
	}
}
