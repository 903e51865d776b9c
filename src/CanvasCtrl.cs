/*
 * Switches which of a set of full-screen UI canvases is visible, in response to named internal
 * events and on-screen buttons, and turns keyboard and mouse input into game events. Start finds
 * every canvas by scene name, and the state methods can only run after that. Each state method
 * shows one canvas through its CanvasGroup, hides the rest, turns the timer on or off and sets the
 * flags canvasRun, canvasInit and canvasPause. Update reads those flags to decide which keys do
 * anything. A normal run goes start screen, then Space or PlayGameBtn to the ready screen, then
 * the "CanvasRun" event to the Go screen, then the gameplay HUD one second later; pause, settings
 * and help freeze play through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasCtrl : InternalTriggerCtrl
{
    /* Canvas Decalration */
    GameObject WinGameCanvas;
    /// <summary>
    /// Canvas roots are assigned in Start by object name, and some scene names differ from the
    /// field names, for example "ReadyCanvas" and "GoCanvas". Each root needs a CanvasGroup
    /// component, because CanvasEnable and CanvasDisable fetch it.
    /// </summary>
    GameObject EndGameCanvas;
    GameObject CameraCanvas;
    GameObject CameraCanvasPC;
    GameObject StartGameCanvas;
    GameObject PauseGameCanvas;
    GameObject ReadyGameCanvas;
    GameObject GoGameCanvas;
    GameObject NoControlGameCanvas;
    GameObject SettingGameCanvas;
    GameObject HelpGameCanvasPC;
    GameObject HelpGameCanvas;
    GameObject LoadingCanvas;
    TimerCtrl timerCtrl;

    /* Action bool value decaletion */
    bool playerShield = false;

    /// <summary>
    /// Automatic leaves the choice to the runtime platform check. Android forces the touch HUD and
    /// touch help layouts and skips the keyboard and mouse handling in Update, even on a desktop
    /// build.
    /// </summary>
    public enum kPlataformType
    {
        Automatic = 0,
        Android = 1,
    }

    AudioSource audioSrc;
    /// <summary>
    /// Set by the "InternalBossStart" event and cleared by "BossEnd". While it is true,
    /// SpecialPlayerBtn sends nothing.
    /// </summary>
    bool BossActive;
    /// <summary>
    /// Only CanvasRun sets canvasRun to true, and Update forwards gameplay keys and Escape only
    /// while it is true.
    /// </summary>
    bool canvasRun = false;
    /// <summary>
    /// Only CanvasInit sets canvasInit to true, so Space starts the game only from the start
    /// screen.
    /// </summary>
    bool canvasInit = false;
    /// <summary>
    /// Only CanvasPause sets canvasPause to true. Settings or help opened from the pause screen
    /// clear it while game_paused stays true, which is how ResumePlayerBtn knows to go back to the
    /// pause screen.
    /// </summary>
    bool canvasPause = false;
    public kPlataformType plataform = kPlataformType.Automatic;
    /// <summary>
    /// Set by PausePlayerBtn and cleared only when ResumePlayerBtn really resumes. It stays true
    /// across settings and help screens opened from pause.
    /// </summary>
    bool game_paused = false;

    /// <summary>
    /// Maps event names to canvas states. The "CanvasRun" event calls CanvasGo rather than
    /// CanvasRun, so the Go canvas shows first and the HUD follows one second later. Unknown names
    /// are ignored.
    /// </summary>
    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "CanvasInit":
                {
                    CanvasInit();
                    break;
                }
            case "CanvasRun":
                {
                    CanvasGo();
                    break;
                }
            case "CanvasEnd":
                {
                    CanvasEnd();
                    break;
                }
            case "CanvasWin":
                {
                    CanvasWin();
                    break;
                }
            case "InternalBossStart":
                {
                    BossActive = true;
                    break;
                }
            case "BossEnd":
                {
                    BossActive = false;
                    break;
                }
            case "HelpInit":
                {
                    // Passes automatic = true, so the help screen appears only while the Database
                    // first-entry flag is set.
                    CanvasHelp();
                    break;
                }
            case "EndingGameScene":
                {
                    CanvasNoControl();
                    break;
                }
            case "LoadindProcess":
                {
                    CanvasLoading();
                    break;
                }
        }

    }

    void Start()
    {
        WinGameCanvas = GameObject.Find("WinGameCanvas");
        EndGameCanvas = GameObject.Find("EndGameCanvas");
        CameraCanvas = GameObject.Find("CameraCanvas");
        CameraCanvasPC = GameObject.Find("CameraCanvasPC");
        StartGameCanvas = GameObject.Find("StartGameCanvas");
        PauseGameCanvas = GameObject.Find("PauseGameCanvas");
        ReadyGameCanvas = GameObject.Find("ReadyCanvas");
        GoGameCanvas = GameObject.Find("GoCanvas");
        NoControlGameCanvas = GameObject.Find("NoControlGameCanvas");
        SettingGameCanvas = GameObject.Find("SettingsGameCanvas");
        HelpGameCanvas = GameObject.Find("HelpGameCanvas");
        HelpGameCanvasPC = GameObject.Find("HelpGameCanvasPC");
        LoadingCanvas = GameObject.Find("LoadingCanvas");
        timerCtrl = GameObject.Find("TimeCtrl").GetComponent<TimerCtrl>();
        audioSrc = GameObject.Find("SoundTrackCtrl").GetComponent<AudioSource>();
        // Starts the soundtrack at the volume stored for "map". SoundTrackCtrlSlide keeps the
        // stored value and the live volume in step afterwards.
        audioSrc.volume = Database.instance.DbGet_SoundTrackEnable("map");
    }
    /// <summary>
    /// Makes a canvas visible and clickable by changing its CanvasGroup. The GameObject itself
    /// stays active.
    /// </summary>
    void CanvasEnable(GameObject canvas)
    {
        CanvasGroup canvGrp = canvas.GetComponent<CanvasGroup>();
        canvGrp.alpha = 1;
        canvGrp.interactable = true;
        canvGrp.blocksRaycasts = true;
    }
    void CanvasDisable(GameObject canvas)
    {
        CanvasGroup canvGrp = canvas.GetComponent<CanvasGroup>();
        canvGrp.alpha = 0;
        canvGrp.interactable = false;
        canvGrp.blocksRaycasts = false;
    }

    /// <summary>
    /// Runs once, one second after CanvasGo, because it cancels its own repeating invoke on its
    /// first call. It then switches to the gameplay HUD.
    /// </summary>
    void CanvasGoTimer()
    {
        CanvasRun();
        CancelInvoke("CanvasGoTimer");
    }

    /// <summary>
    /// Shows the start screen with the timer stopped. Setting canvasInit makes Space call
    /// PlayGameBtn.
    /// </summary>
    void CanvasInit()
    {
        CanvasEnable(StartGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = true;
        canvasPause = false;
    }

    /// <summary>
    /// Shows the gameplay HUD. The touch HUD is used when running on Android or when plataform is
    /// forced to Android; otherwise the PC HUD is used. It restarts the timer, and setting
    /// canvasRun enables gameplay keys and Escape in Update.
    /// </summary>
    void CanvasRun()
    {
        if (Application.platform == RuntimePlatform.Android || plataform == kPlataformType.Android)
        {
            CanvasEnable(CameraCanvas);
            CanvasDisable(CameraCanvasPC);
        }
        else
        {
            CanvasEnable(CameraCanvasPC);
            CanvasDisable(CameraCanvas);
        }

        CanvasDisable(EndGameCanvas);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(true);
        canvasRun = true;
        canvasInit = false;
        canvasPause = false;
    }

    /// <summary>
    /// Shows the ready screen and starts the timer. All three flags are false, so no key does
    /// anything until the "CanvasRun" event arrives.
    /// </summary>
    void CanvasReady()
    {
        CanvasEnable(ReadyGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(true);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;
    }

    /// <summary>
    /// Shows the Go screen. No input flags are set here, so gameplay keys stay inactive until
    /// CanvasGoTimer calls CanvasRun.
    /// </summary>
    void CanvasGo()
    {
        CanvasEnable(GoGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        // The first call comes after one second. The ten-second repeat never fires, because
        // CanvasGoTimer cancels the invoke when it runs.
        InvokeRepeating("CanvasGoTimer", 1, 10f);
        timerCtrl.SetEnableTimer(true);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;
    }

    /// <summary>
    /// Shows the game-over screen with the timer stopped and all input flags cleared.
    /// </summary>
    void CanvasEnd()
    {
        CanvasEnable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;

    }

    /// <summary>
    /// Shows the pause screen. This is the only state that sets canvasPause; the time freeze itself
    /// is done by the caller, PausePlayerBtn.
    /// </summary>
    void CanvasPause()
    {
        CanvasEnable(PauseGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = true;

    }

    /// <summary>
    /// The automatic path, from the "HelpInit" event, returns early unless the Database first-entry
    /// flag is set. HelpStartPlayerBtn passes false, so the button always opens help.
    /// </summary>
    void CanvasHelp(bool automatic = true)
    {
        if (automatic && !Database.instance.DbGet_FirstIn())
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android || plataform == kPlataformType.Android)
        {
            CanvasDisable(HelpGameCanvasPC);
            CanvasEnable(HelpGameCanvas);
        }
        else
        {
            CanvasEnable(HelpGameCanvasPC);
            CanvasDisable(HelpGameCanvas);
        }
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);

        // Freezes game time. HelpEndPlayerBtn later either restores it or returns to the pause
        // screen.
        Time.timeScale = 0;
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;


    }

    /// <summary>
    /// Shows the win screen with the timer stopped and all input flags cleared.
    /// </summary>
    void CanvasWin()
    {
        CanvasEnable(WinGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;

    }

    /// <summary>
    /// Shows the settings screen and loads the stored sound levels into its sliders.
    /// </summary>
    void CanvasSetting()
    {
        CanvasEnable(SettingGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;

        // The sliders are looked up at call time, so they must be findable, that is active, when
        // the settings screen opens.
        Slider SliderSound = GameObject.Find("SliderSoundTrack").GetComponent<Slider>();
        Slider SliderSoundFX = GameObject.Find("SliderSoundEffect").GetComponent<Slider>();

        // Stored levels are applied as normalized positions, so a stored 0.5 puts the handle
        // halfway between the slider's minimum and maximum.
        SliderSoundFX.normalizedValue = Database.instance.DbGet_SoundEffectEnable("map");
        SliderSound.normalizedValue = Database.instance.DbGet_SoundTrackEnable("map");

    }

    /// <summary>
    /// Reached through "EndingGameScene". All flags end up false, so Update ignores every key
    /// except none; Escape is ignored too.
    /// </summary>
    void CanvasNoControl()
    {
        CanvasEnable(NoControlGameCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(LoadingCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;

    }

    /// <summary>
    /// Reached through the loading-progress event. Each progress report calls this again, which
    /// only reapplies the same canvas layout.
    /// </summary>
    void CanvasLoading()
    {
        CanvasEnable(LoadingCanvas);
        CanvasDisable(EndGameCanvas);
        CanvasDisable(CameraCanvas);
        CanvasDisable(CameraCanvasPC);
        CanvasDisable(StartGameCanvas);
        CanvasDisable(ReadyGameCanvas);
        CanvasDisable(GoGameCanvas);
        CanvasDisable(PauseGameCanvas);
        CanvasDisable(WinGameCanvas);
        CanvasDisable(HelpGameCanvasPC);
        CanvasDisable(HelpGameCanvas);
        CanvasDisable(SettingGameCanvas);
        CanvasDisable(NoControlGameCanvas);
        timerCtrl.SetEnableTimer(false);
        canvasRun = false;
        canvasInit = false;
        canvasPause = false;

    }

    /// <summary>
    /// Escape is checked before the platform return, so it also works on Android, where Unity maps
    /// the back button to Escape.
    /// </summary>
    void Update()
    {
        if (canvasRun || game_paused)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape toggles pause: it resumes when paused and pauses when running. From
                // settings or help opened during pause it returns to the pause screen, through the
                // branch in ResumePlayerBtn.
                if (game_paused)
                {
                    ResumePlayerBtn();
                }
                else
                {
                    PausePlayerBtn();
                }
            }
        }


        // On Android, real or forced, touch buttons call the handlers directly, so the keyboard
        // and mouse mapping below is skipped.
        if (Application.platform == RuntimePlatform.Android || plataform == kPlataformType.Android) return; // BLOQUEIO PARA CONTROLE DO JOGO NO ANDROID.

        // Each key is checked on its own, so several actions can fire in the same frame. The
        // shield uses both key down and key up, so holding the key keeps it raised.
        if (canvasRun)
        {
            if (Input.GetKeyDown(KeyCode.Mouse1) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                ShieldPlayerBtnDown();
            }
            if (Input.GetKeyUp(KeyCode.Mouse1) || Input.GetKeyUp(KeyCode.LeftArrow))
            {
                ShieldPlayerBtnUp();
            }
            if (Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                AttackPlayerBtn();
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                SpecialPlayerBtn();
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                JumpPlayerBtn();
            }

        }
        else if (canvasInit)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                PlayGameBtn();
            }
        }

    }

    /* Button Action */
    public void JumpPlayerBtn()
    {
        EventManager.TriggerEvent("JumpPlayerBtn", null);
    }

    /// <summary>
    /// Sets playerShield, which blocks attacks and the special move until the shield is released.
    /// </summary>
    public void ShieldPlayerBtnDown()
    {
        EventManager.TriggerEvent("ShieldStartPlayerBtn", null);
        playerShield = true;
    }

    /// <summary>
    /// Sends the stop event only if a shield was started, so a release with no matching press sends
    /// nothing.
    /// </summary>
    public void ShieldPlayerBtnUp()
    {
        if (playerShield)
        {
            EventManager.TriggerEvent("ShieldStopPlayerBtn", null);
        }
        playerShield = false;
    }

    /// <summary>
    /// Attacks are ignored while the shield is held.
    /// </summary>
    public void AttackPlayerBtn()
    {
        if (!playerShield)
        {
            EventManager.TriggerEvent("AttackPlayerBtn", null);
        }
    }

    /// <summary>
    /// The special move is blocked both during a boss fight and while shielding.
    /// </summary>
    public void SpecialPlayerBtn()
    {
        if (!BossActive && !playerShield)
        {
            EventManager.TriggerEvent("PlayerPowerUp", null);
        }
    }

    /// <summary>
    /// Restores normal time before the restart, because Time.timeScale is global and carries over
    /// into the next scene. Clearing the first-entry flag keeps help from opening by itself again.
    /// </summary>
    public void ReturnGameBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        Time.timeScale = 1;
        EventManager.TriggerEvent("SceneRestart", null);
        Database.instance.DbUpdate_FirstIn(false);
    }

    /// <summary>
    /// Turns off the start canvas's GameObject directly, then moves to the ready state. Later
    /// CanvasEnable calls on this canvas change only its CanvasGroup, not whether the object is
    /// active.
    /// </summary>
    public void PlayGameBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        StartGameCanvas.SetActive(false);
        EventManager.TriggerEvent("PlayerInit", null);
        CanvasReady();
    }

    /// <summary>
    /// The order is: notify listeners, show the pause screen, freeze time, then mark the game
    /// paused so that Escape and Resume take the resume path.
    /// </summary>
    public void PausePlayerBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        EventManager.TriggerEvent("GamePause", null);
        CanvasPause();
        Time.timeScale = 0;
        game_paused = true;
    }

    /// <summary>
    /// Freezes time but leaves game_paused unchanged. Opened from pause, a later resume returns to
    /// the pause screen; otherwise it resumes play.
    /// </summary>
    public void SettingPlayerBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        CanvasSetting();
        Time.timeScale = 0;

    }

    /// <summary>
    /// Example: pause, then settings, then resume. game_paused is true and canvasPause is false, so
    /// this goes back to the pause screen. A second resume finds canvasPause true and resumes play.
    /// </summary>
    public void ResumePlayerBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        if (game_paused && !canvasPause)
        {
            PausePlayerBtn();
        }
        else
        {
            EventManager.TriggerEvent("GameResume", null);
            CanvasRun();
            Time.timeScale = 1;
            game_paused = false;
        }
    }

    /// <summary>
    /// Passes false to skip the first-entry check.
    /// </summary>
    public void HelpStartPlayerBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        CanvasHelp(false);
    }

    /// <summary>
    /// Returns to the pause screen if help was opened during pause; otherwise it resumes gameplay
    /// and restores time.
    /// </summary>
    public void HelpEndPlayerBtn()
    {
        SoundEffectsCtrl.instance.MakeButtonClickSound();
        if (game_paused)
        {
            PausePlayerBtn();
        }
        else
        {

            CanvasRun();
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Applies the soundtrack volume immediately and stores it for "map".
    /// </summary>
    public void SoundTrackCtrlSlide(float val)
    {
        audioSrc.volume = val;
        Database.instance.DbUpdate_SoundTrackEnable(val, "map");
    }

    /// <summary>
    /// Only stores the effects level; nothing here applies it to a sound source.
    /// </summary>
    public void SoundEffectsCtrlSlide(float val)
    {
        Database.instance.DbUpdate_SoundEffectEnable(val, "map");

    }


}
