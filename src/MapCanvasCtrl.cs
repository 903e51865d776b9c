using UnityEngine;
using UnityEngine.UI;

// Will control the canvas of the scene
// There is mai four canvas: MapMenuCanvas, MapGameCanvas, SettingsGameCanvas, LoadingCanvas
public class MapCanvasCtrl : InternalTriggerCtrl {

	// Load all canvas in the start method
	private GameObject MapMenuCanvas;
    /// <summary>
    /// Each canvas object needs a CanvasGroup, which CanvasEnable and CanvasDisable rely on.
    /// </summary>
    private GameObject MapGameCanvas;
    private GameObject SettingsGameCanvas;
    private GameObject LoadingCanvas;

    // Core method that is called when a event is consumed and
    // Triggered in the event handler
    public override void InternalTrigger (string eventName=null, string payload=null)
    {
        switch (eventName)
        {
			// Core control of the canvas
			// Possible values:
			// MapMenuCanvas, MapGameCanvasmap, SettingsGameCanvas, LoadingCanvasmap
            case "CanvasInit":
                this.CanvasMap();
                break;

            case "CanvasSettings":
                this.CanvasSettings();
                break;

           	// The event name is spelled "LoadindProcess" and must match the sender exactly.
           	case "LoadindProcess":
                this.CanvasLoading();
                break;

        }
    }

    // Use this for initialization
    void Start () {
		// Find all canvas objects in the scene
        MapMenuCanvas = GameObject.Find("MapMenuCanvas");
        MapGameCanvas = GameObject.Find("MapGameCanvas");
        SettingsGameCanvas = GameObject.Find("SettingsGameCanvas");
        // GameObject.Find only returns active objects, so all four canvases must stay active and
        // are hidden through CanvasGroup rather than SetActive.
        LoadingCanvas = GameObject.Find("LoadingCanvas");	
		
        this.CanvasMap();

	}

	// Totaly enable the canvas
    void CanvasEnable(GameObject canvas) {
        CanvasGroup cg = canvas.GetComponent<CanvasGroup>();
        // Alpha, interactable and blocksRaycasts are all set so a hidden canvas neither shows nor
        // catches clicks.
        cg.alpha = 1.0f;
        cg.interactable = true;
        cg.blocksRaycasts = true;
    }

	// Totaly dissable the canvas
    void CanvasDisable(GameObject canvas)
    {
        CanvasGroup gp = canvas.GetComponent<CanvasGroup>();
        gp.alpha = 0.0f;
        gp.interactable = false;
        gp.blocksRaycasts = false;
    }

	// Sets the main menu loaded when the scene is loaded
    private void CanvasMap() {
        // Enable Map Canvas Object
        this.CanvasEnable(MapMenuCanvas);
        this.CanvasEnable(MapGameCanvas);

        // Disable other
        this.CanvasDisable(SettingsGameCanvas);
        this.CanvasDisable(LoadingCanvas);        
    }

	// Sets the setting menu canvas
	void CanvasSettings() {
        // Enable 
        this.CanvasEnable(SettingsGameCanvas);

        // Disable other
        this.CanvasDisable(MapMenuCanvas);
        this.CanvasDisable(MapGameCanvas);
        this.CanvasDisable(LoadingCanvas);

        // Sets the settings objects
        Slider sldrSound = GameObject.Find("SliderSoundTrack").GetComponent<Slider>();
        Slider sldrSoundEffect = GameObject.Find("SliderSoundEffect").GetComponent<Slider>();

		// Sets the values in sliders from database
        sldrSoundEffect.normalizedValue = Database.instance.DbGet_SoundEffectEnable("map");
        sldrSound.normalizedValue = Database.instance.DbGet_SoundTrackEnable("map");

    }

	// Loading screen
    private void CanvasLoading() {
        // Enable Map Canvas Object
        this.CanvasEnable(LoadingCanvas);

        // Disable other
        this.CanvasDisable(MapMenuCanvas);
        this.CanvasDisable(MapGameCanvas);
        this.CanvasDisable(SettingsGameCanvas);
    }

	// Activate the setting canvas using the setting button
    public void SettingPlayerBtn() {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        CanvasSettings();
        // Pauses the game while settings are open; ResumePlayerBtn sets it back to 1.
        Time.timeScale = 0;
	}

	// Desactivate setting canvas when is used the back button
    public void ResumePlayerBtn() {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        CanvasMap();
        Time.timeScale = 1;
    }

	// Change the soundtrack volume
    public void SoundTrackCtrlSlide(float val) {
        // The music volume is saved by MapSoundCtrl when it handles this event, while the effects
        // volume below goes straight to the database.
        EventManager.TriggerEvent("SoundTrackChange", val.ToString(), "InternalTriggerCtrl");
    }

	// Change the sound effects volume
    public void SoundEffectsCtrlSlide(float val) {
        Database.instance.DbUpdate_SoundEffectEnable(val, "map"); 
    }
}
