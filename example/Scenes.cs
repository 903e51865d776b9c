// The host's part of the scenes: Unity would load them from scene files. Each builder makes only
// the objects that the scripts find by name, are given in the inspector or load from Resources,
// in an order that stands in for the script execution order (Database and EventManager first).
using System;
using System.Collections.Generic;
using System.Reflection;
using Anima2D;
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// Registers one builder per scene name with Host. Each builder creates its objects by name and
/// adds components in a set order, and the scripts later look these objects up by name.
/// </summary>
public static class Scenes
{
    public static readonly string[] Phases = { "phase1", "phase2", "phase3", "phase4", "phase5" };

    public static void Register()
    {
        Host.Register("menu", Menu);
        Host.Register("map1", Map);
        // Each foreach iteration has its own phase variable, so each lambda builds its own phase
        // and not the last one.
        foreach (string phase in Phases) Host.Register(phase, () => Level(phase, false));
        // "classic" reuses phase1's data, but with the classic player and enemies.
        Host.Register("classic", () => Level("phase1", true));
        Host.Register("restart", Restart);
    }

    // ------------------------------------------------------------------ helpers

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // The position is set after parenting, so x and y are world coordinates even for children,
        // and z is always 0.
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Zone(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = Obj(name, parent, x, y);
        // Physics2D.Linecast treats this collider as a box centred on the object and sized by its
        // localScale, so a zone's scale decides what line casts hit.
        go.AddComponent<Collider2D>();
        return go;
    }

    static GameObject Panel(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<CanvasGroup>();
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Clips load from Resources under "Audio/" followed by the name.
    /// </summary>
    static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Audio/" + name); }

    /// <summary>A Resources placeholder given the components its prefab would carry, once a run.</summary>
    static GameObject Prefab(string path, Action<GameObject> setup)
    {
        GameObject go = Host.Prefab(path);
        // The Collider2D also marks the object as set up. If the object from Host.Prefab already
        // carries one, setup is skipped and no component is added twice.
        if (go.GetComponent<Collider2D>() == null)
        {
            go.AddComponent<Collider2D>();
            setup(go);
        }
        return go;
    }

    /// <summary>A thrown player weapon: Axe2Ctrl moves it along its up axis, turned to the player's forward (+x).</summary>
    static void Projectile(GameObject go, float speed)
    {
        // A -90 degree turn about z points the object's up axis along +x.
        go.transform.rotation = Quaternion.Euler(0, 0, -90);
        Axe2Ctrl a = go.AddComponent<Axe2Ctrl>();
        a.speed = speed;
        a.lifeTime = 3f;
    }

    static GameObject Thrown(string path, Vector2 shoot, Action<GameObject> more = null)
    {
        // Each thrown object gets a Rigidbody2D, then any extra components, and finally a
        // ShootObject holding the shoot vector.
        return Prefab(path, go =>
        {
            go.AddComponent<Rigidbody2D>();
            more?.Invoke(go);
            go.AddComponent<ShootObject>().shoot_ = shoot;
        });
    }

    /// <summary>The prefabs that the players load from Resources and the drops given in the inspector.</summary>
    static void Prefabs()
    {
        // The axe alone also gets an Animator and AxeCtrl before its projectile setup.
        Prefab("prefabs/axe", go =>
        {
            go.AddComponent<Animator>();
            go.AddComponent<AxeCtrl>();
            Projectile(go, 10f);
        });
        Prefab("prefabs/pike", go => Projectile(go, 10f));
        Prefab("prefabs/Pickaxe_Player", go => Projectile(go, 10f));
        Prefab("prefabs/Crossbow_Player", go => Projectile(go, 15f));
        // Each Multi attack flies like its single weapon; the child's name is the one the enemies check.
        foreach (var (mult, part, speed) in new[] { ("MultAxe", "axe_special1(Clone)", 10f), ("MultSword", "special_sword", 10f),
            ("MultCrossbow", "crossbow_special1(Clone)", 15f), ("MultPickaxe", "pickaxe_special1(Clone)", 10f), ("MultPike", "pike_special1(Clone)", 10f) })
        {
            Prefab("prefabs/" + mult, go =>
            {
                go.AddComponent<WeaponSpecialCtrl>();
                Projectile(go, speed);
                Zone(part, go);
            });
        }
        // The thrown pickaxe is shot with (-8, 6), up and toward negative x.
        Thrown("prefabs/Pickaxe", new Vector2(-8, 6));
    }

    /// <summary>
    /// One coin prefab is made per level and shared by every enemy given it.
    /// </summary>
    static GameObject Coin() { return Prefab("prefabs/coin", go => go.AddComponent<CoinCtrl>()); }
    static GameObject Arrow() { return Thrown("prefabs/arrow", new Vector2(-15, 0), go => go.AddComponent<ArrowCtrl>()); }

    static GameObject Bullet()
    {
        // The catapult's bullet is shot with (-10, 8) and gets an Animator and BulletCtrl.
        return Thrown("prefabs/Bullet", new Vector2(-10, 8), go => { go.AddComponent<Animator>(); go.AddComponent<BulletCtrl>(); });
    }

    static void Core(string phaseName)
    {
        // Database gets the phase name and EventManager is created next, before any other object
        // of the scene.
        Obj("Database").AddComponent<Database>().phase_name = phaseName;
        Obj("EventManager").AddComponent<EventManager>();
        GameObject effects = Obj("SoundEffectsCtrl");
        effects.AddComponent<AudioSource>();
        SoundEffectsCtrl sfx = effects.AddComponent<SoundEffectsCtrl>();
        // Every public AudioClip field of SoundEffectsCtrl is filled from a clip with the field's
        // own name. A new clip field therefore needs an Audio resource with exactly that name.
        foreach (FieldInfo f in typeof(SoundEffectsCtrl).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sfx, Clip(f.Name));
        }
        GameObject track = Obj("SoundTrackCtrl");
        // The intro clip sits on the AudioSource, and the prepare, play and boss clips are kept on
        // the controller.
        track.AddComponent<AudioSource>().clip = Clip("Soundtrack_Intro");
        track.AddComponent<Animator>();
        SoundTrackCtrl music = track.AddComponent<SoundTrackCtrl>();
        music.audio_prepare = Clip("Soundtrack_Prepare");
        music.audio_play = Clip("Soundtrack_Play");
        music.audio_boss = Clip("Soundtrack_Boss");
    }

    static GameObject TransitionCamera(bool moveCamera, string forName, string backName)
    {
        GameObject cam = Obj("TransitionCamera");
        cam.AddComponent<Animator>();
        TransictionSquareCtrl t = cam.AddComponent<TransictionSquareCtrl>();
        t.move_camera = moveCamera;
        t.scene_for_name = forName;
        t.scene_back_name = backName;
        // These names must match the phase names in Phases, or the transition would target an
        // unregistered scene.
        t.scene_fase2_name = "phase2";
        t.scene_fase3_name = "phase3";
        t.scene_fase4_name = "phase4";
        t.scene_fase5_name = "phase5";
        return cam;
    }

    static void Loading(GameObject parent)
    {
        GameObject text = Obj("LoadingTxt", parent);
        text.AddComponent<Text>();
        text.AddComponent<LoadingCtrl>();
    }

    /// <summary>
    /// Both the map and the levels get the same settings panel, with one slider for music and one
    /// for effects.
    /// </summary>
    static void Settings()
    {
        GameObject settings = Panel("SettingsGameCanvas");
        Obj("SliderSoundTrack", settings).AddComponent<Slider>();
        Obj("SliderSoundEffect", settings).AddComponent<Slider>();
    }

    static void MapSound()
    {
        Obj("AmbientSoundCtrl").AddComponent<AudioSource>().clip = Clip("Ambient");
        Obj("MapSound").AddComponent<MapSoundCtrl>();
    }

    // ------------------------------------------------------------------ scenes

    static void Menu()
    {
        Core("menu");
        MapSound();
        // From the menu, the transition goes forward to map1 and back to menu.
        GameObject cam = TransitionCamera(true, "map1", "menu");
        GameObject canvas = Obj("MenuCanvas");
        canvas.AddComponent<MapBtnCtrl>().mainCamenra = cam;
        canvas.AddComponent<LevelMenuCtrl>();
    }

    static void Map()
    {
        Core("map");
        MapSound();
        // On the map, forward leads to phase1 and back to menu.
        GameObject cam = TransitionCamera(true, "phase1", "menu");
        Panel("MapMenuCanvas");
        GameObject game = Panel("MapGameCanvas");
        for (int i = 1; i <= 5; i++)
        {
            GameObject btn = Obj("BtnPhase" + i, game);
            btn.AddComponent<Button>();
            btn.AddComponent<MapBtnEnable>().btn_id = i;
            GameObject circle = Obj("Circle" + i, game);
            circle.AddComponent<Animator>();
            circle.AddComponent<MapCirclesCtrl>().circle_id = i;
            // Each phase i from 1 to 5 gets a button and a circle with id i. Paths exist only for
            // ids 2 to 5, so there are four of them.
            if (i == 1) continue;
            GameObject path = Obj("Path" + i, game);
            path.AddComponent<SpriteRenderer>();
            path.AddComponent<MapPathCtrl>().path_id = i;
        }
        GameObject score = Obj("MapScoreTxt", game);
        score.AddComponent<Text>();
        score.AddComponent<MapScoreCtrl>();
        GameObject sceneName = Obj("SceneNameTxt", game);
        sceneName.AddComponent<Text>();
        sceneName.AddComponent<MapSceneNameCtrl>();
        Settings();
        Loading(Panel("LoadingCanvas"));
        GameObject canvas = Obj("MapCanvas");
        canvas.AddComponent<MapCanvasCtrl>();
        canvas.AddComponent<MapBtnCtrl>().mainCamenra = cam;
        Obj("MapLevel").AddComponent<MapLevelCtrl>();
        Obj("MapCtrl").AddComponent<MapCtrl>();
    }

    static void Restart()
    {
        // The restart scene has no Core, only EventManager, a loading text and SceneRestartCtrl.
        Obj("EventManager").AddComponent<EventManager>();
        Loading(Panel("LoadingCanvas"));
        Obj("SceneRestart").AddComponent<SceneRestartCtrl>();
    }

    static void Level(string phaseName, bool classic)
    {
        // Prefabs are built first, so the Resources objects are already set up before the level's
        // other objects.
        Prefabs();
        Core(phaseName);
        Obj("InternalCameraImpulse").AddComponent<InternalCameraImpulseCtrl>();
        Canvases();
        Obj("TimeCtrl").AddComponent<TimerCtrl>();
        // In a level the camera does not move for the transition, and both forward and back lead
        // to map1.
        GameObject cam = TransitionCamera(false, "map1", "map1");
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<CanvasCtrl>();
        canvas.AddComponent<MapBtnCtrl>().mainCamenra = cam;
        Obj("ScoreCtrl").AddComponent<ScoreCtrl>();
        Cameras();
        // Layer 8 marks ground. With scale (400, 1, 1) at y -1.5, the box spans x from -200 to 200
        // and y from -2 to -1.
        GameObject ground = Zone("ground", null, 0, -1.5f);
        ground.layer = 8;
        ground.transform.localScale = new Vector3(400, 1, 1);
        // The second ground piece keeps scale 1, covering x 299.5 to 300.5.
        Zone("ground1 (15)", null, 300, -1.5f).layer = 8;
        if (classic) ClassicPlayer();
        else Player();
        Timelines();
        Paths();
        // These zones all sit at the origin with unit size. The five whose names start with
        // "PlayerWeapons" also get PlayerCatchWeaponsCtrl.
        foreach (string zone in new[] { "TriggerInitCanvas", "TriggerHelpCanvas", "TriggerBossStart", "TriggerElevatorStart",
            "TriggerElevatorEnd", "TriggerBoat", "TriggerBoatEnd", "TriggerKillFall", "TriggerWinGame", "TriggerEndingGameScene",
            "TriggerCelebration", "TriggerPlayerJump", "TriggerJumpWindow", "TriggerJumpWall", "TriggerFall", "TriggerEnemyStop",
            "SceneLimit", "PlayerWeapons", "PlayerWeaponsAxe", "PlayerWeaponsPike", "PlayerWeaponsPickaxe", "PlayerWeaponscrossbow" })
        {
            GameObject z = Zone(zone);
            if (zone.StartsWith("PlayerWeapons")) z.AddComponent<PlayerCatchWeaponsCtrl>();
        }
        if (classic) ClassicEnemies();
        else Enemies();
        Bosses();
        GameObject river = Obj("RiverSound");
        AudioSource riverSource = river.AddComponent<AudioSource>();
        riverSource.clip = Clip("River");
        // The river clip does not start on awake. SoundLoopCtrl starts and stops it on the two
        // boat events.
        riverSource.playOnAwake = false;
        SoundLoopCtrl loop = river.AddComponent<SoundLoopCtrl>();
        loop.StartEvent = "InternalBoatStart";
        loop.StopEvent = "InternalBoatEnd";
        loop.Divisor = 2;
        Obj("TutorialHint").AddComponent<DisableObject>();
        Obj("LevelCtrl").AddComponent<LevelCtrl>();
        LevelStartPointCtrl start = Obj("LevelStartPoint").AddComponent<LevelStartPointCtrl>();
        // The end point is an empty object at (150, 2), handed directly to LevelStartPointCtrl.
        start.EndGamePoint = Obj("EndGamePoint", null, 150, 2);
    }

    /// <summary>
    /// The touch and PC camera canvases each have their own coin and timer labels. Only the PC one
    /// carries the weapon panel and the life and special sliders.
    /// </summary>
    static void Canvases()
    {
        GameObject startPanel = Panel("StartGameCanvas");
        Label("TitleTxt", startPanel).gameObject.AddComponent<FontSizeCtrl>();
        Panel("ReadyCanvas");
        Panel("GoCanvas");
        GameObject touch = Panel("CameraCanvas");
        Label("CameraCoinTxt", touch);
        Label("CameraTimerTxt", touch);
        GameObject pc = Panel("CameraCanvasPC");
        Label("CameraPcCoinTxt", pc);
        Label("CameraPcTimerTxt", pc);
        Label("CameraWeaponTxt", pc);
        // One child panel per weapon is assigned to PanelWeaponCtrl's fields.
        PanelWeaponCtrl weapons = Obj("PanelWeapon", pc).AddComponent<PanelWeaponCtrl>();
        weapons.panelWeaponSwoard = Obj("PanelSword", weapons.gameObject);
        weapons.panelWeaponAxe = Obj("PanelAxe", weapons.gameObject);
        weapons.panelWeaponPike = Obj("PanelPike", weapons.gameObject);
        weapons.panelWeaponPickaxe = Obj("PanelPickaxe", weapons.gameObject);
        weapons.panelWeaponCrossbow = Obj("PanelCrossbow", weapons.gameObject);
        GameObject life = Obj("SliderLife", pc);
        life.AddComponent<Animator>();
        life.AddComponent<SliderLifeCtrl>();
        GameObject special = Obj("SliderSpecial", pc);
        special.AddComponent<Animator>();
        special.AddComponent<SliderCtrl>();
        GameObject pause = Panel("PauseGameCanvas");
        Label("CoinPause", pause);
        Label("TimePause", pause);
        GameObject end = Panel("EndGameCanvas");
        Label("CoinEnd", end);
        Label("TimeEnd", end);
        GameObject win = Panel("WinGameCanvas");
        Label("CoinWin", win);
        Label("TimeWin", win);
        Panel("NoControlGameCanvas");
        Settings();
        Panel("HelpGameCanvas");
        GameObject help = Panel("HelpGameCanvasPC");
        // GUIScaler is added to the same object as the LayoutElement.
        Obj("HelpImage", help).AddComponent<LayoutElement>().gameObject.AddComponent<GUIScaler>();
        Loading(Panel("LoadingCanvas"));
    }

    static void Cameras()
    {
        Obj("Main Camera").AddComponent<CameraCtrl>();
        foreach (string vcam in new[] { "VcamLogo", "VcamZoomIn", "VcamZoomOut", "VcamZoomOut2", "VcamZoomIn2", "VcamElevator", "VcamBoss" })
        {
            // Priority 1 is below the component's default of 10 for every virtual camera made
            // here.
            Obj(vcam).AddComponent<CinemachineVirtualCamera>().Priority = 1;
        }
        Obj("TargetGroup").AddComponent<CameraTargetGroupCtrl>();
    }

    static GameObject PlayerBody()
    {
        GameObject player = Obj("Player");
        // Layer 11 marks the player.
        player.layer = 11;
        player.AddComponent<Collider2D>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        // The player is at the origin, so the ground check ends up at world (0, -1.2).
        Obj("PlayerCheckGround", player, 0, -1.2f);
        // The sensors are unit-size zones at the player's position, named as the scripts look them
        // up.
        foreach (string sensor in new[] { "PT0", "PT1", "PT2.0", "PT2.1", "PT2.2", "PT2.3", "special_colider", "special_sword" })
        {
            Zone(sensor, player);
        }
        return player;
    }

    static void Player()
    {
        GameObject player = PlayerBody();
        player.AddComponent<Player2Ctrl>().speed = 20;
        player.AddComponent<Player2PathCtrl>();
        Obj("player_escudo", player).AddComponent<EdgeCollider2D>();
        Obj("player_sword", player).AddComponent<SpriteMeshAnimation>();
        Obj("Dispatcher").AddComponent<DispatcherCtrl>();
        GameObject background = Obj("Background");
        background.AddComponent<Rigidbody2D>();
        // The background gets its own Rigidbody2D, with PlayerVelocitySync coupling set to 0.5.
        background.AddComponent<PlayerVelocitySync>().coupling = 0.5f;
    }

    static void ClassicPlayer()
    {
        GameObject player = PlayerBody();
        player.AddComponent<PlayerCtrl>();
        // These classic-only parts are unit-size zones on the player.
        foreach (string part in new[] { "PLayer_leaft_hand", "player_axe_static", "player_sword", "player_pike", "player_pikeaxe", "player_crossbow", "player_shield1_0" })
        {
            Zone(part, player);
        }
    }

    static void Timelines()
    {
        TimeLineCtrl timelines = Obj("TimeLineCtrl").AddComponent<TimeLineCtrl>();
        // The intro director comes first in the list, then the run director.
        timelines.playableDirectors = new List<PlayableDirector>
        {
            Obj("TimelineIntro").AddComponent<PlayableDirector>(),
            Obj("TimelineRun").AddComponent<PlayableDirector>(),
        };
    }

    static void Paths()
    {
        iTweenPath playerPath = Obj("PlayerPathNodes").AddComponent<iTweenPath>();
        playerPath.pathName = "PlayerPath";
        playerPath.nodes = new List<Vector3> { new Vector3(5, 0, 0), new Vector3(10, 3, 0), new Vector3(15, 0, 0) };
        iTweenPath cameraPath = Obj("CameraPathNodes").AddComponent<iTweenPath>();
        cameraPath.pathName = "CameraPath";
        cameraPath.nodes = new List<Vector3> { new Vector3(0, 5, -10), new Vector3(20, 5, -10), new Vector3(40, 2, -10) };
        CameraPathCtrl follow = Obj("CameraPath").AddComponent<CameraPathCtrl>();
        // The follower refers to the camera path by name, so this must equal cameraPath.pathName.
        follow.path = "CameraPath";
        follow.time = 5;
    }

    static GameObject Enemy(string name, float x, string weapon = null)
    {
        GameObject enemy = Zone(name, null, x, 0);
        enemy.AddComponent<Rigidbody2D>();
        // GetLayerIndex reads this list, so "Base Layer" is index 0 and "Attack" is index 1.
        enemy.AddComponent<Animator>().layers = new List<string> { "Base Layer", "Attack" };
        // The optional weapon is a child zone at the enemy's position.
        if (weapon != null) Zone(weapon, enemy);
        return enemy;
    }

    static void Enemies()
    {
        GameObject coin = Coin();
        // Enemies stand at x 30 to 70, ten apart. Each shares the one coin and is given a movement
        // force of (-6, 0).
        foreach (var (name, x, weapon) in new[] { ("Pikeman", 30f, "lanca"), ("Archer", 40f, "Archer_knife"), ("Mass", 50f, "mass"), ("Reaper", 60f, "arma"), ("Miner", 70f, "arma_direita") })
        {
            GameObject enemy = Enemy(name, x, weapon);
            EnemyCtrl e = enemy.AddComponent<EnemyCtrl>();
            e.CoinObj = coin;
            e.ForceMovement = new Vector2(-6, 0);
        }
        // The specific controllers find each enemy again by the names in the list above, so a
        // renamed entry must be renamed here too.
        Host.Find("Pikeman").AddComponent<Pike2Ctrl>();
        Archer2Ctrl archer = Host.Find("Archer").AddComponent<Archer2Ctrl>();
        archer.ArrowObj = Arrow();
        // Arrows and pickaxes start at the thrower's own transform.
        archer.ArrowsCreatePosition = archer.transform;
        Host.Find("Mass").AddComponent<Mass2Ctrl>();
        Host.Find("Reaper").AddComponent<Reaper2Ctrl>();
        GameObject miner = Host.Find("Miner");
        Miner2Ctrl m = miner.AddComponent<Miner2Ctrl>();
        m.PickaxeCreatePosition = miner.transform;
        m.PickaxeObjAnim = Obj("miner_pickaxe", miner).AddComponent<SpriteMeshAnimation>();
    }

    static void ClassicEnemies()
    {
        GameObject coin = Coin();
        ArcherCtrl archer = Enemy("Archer", 40f, "Archer_knife").AddComponent<ArcherCtrl>();
        archer.ArrowObj = Arrow();
        archer.CoinObj = coin;
        archer.ArrowsCreatePosition = archer.transform;
        // The classic crossbowman has no weapon zone and is given no coin.
        CrossBowCtrl crossbow = Enemy("Crossbow", 45f).AddComponent<CrossBowCtrl>();
        crossbow.ArrowObj = Arrow();
        crossbow.ArrowsCreatePosition = crossbow.transform;
        Enemy("Mass", 50f, "mass").AddComponent<MassCtrl>().CoinObj = coin;
        GameObject knight = Enemy("Knight", 80f);
        KnightCtrl k = knight.AddComponent<KnightCtrl>();
        // The check is placed at world (80, -1.2), 1.2 below the knight at x 80.
        k.CheckGround = Obj("KnightCheckGround", knight, 80, -1.2f);
        k.ForceMovement = new Vector2(-6, 0);
        k.Jump_force_ = new Vector2(0, 20);
        Zone("pikeman_angry", null, 35, 0);
    }

    static void Bosses()
    {
        // Along x, the boat is at 100, the elevator at 120, the catapult at 200 and the church at
        // 250.
        CatapultCtrl catapult = Zone("Catapult", null, 200, 0).AddComponent<CatapultCtrl>();
        catapult.gameObject.AddComponent<Animator>();
        catapult.BulletObj = Bullet();
        catapult.BulletsCreatePosition = catapult.transform;
        // Each health bar is a 3 by 0.3 sprite, 3 units above its boss.
        Obj("CatapultHealthBar", null, 200, 3).AddComponent<SpriteRenderer>().transform.localScale = new Vector3(3, 0.3f, 1);
        GameObject church = Zone("Church", null, 250, 0);
        church.AddComponent<Animator>();
        church.AddComponent<ChurchWallCtrl>();
        Obj("WallHealthBar", null, 250, 3).AddComponent<SpriteRenderer>().transform.localScale = new Vector3(3, 0.3f, 1);
        GameObject boat = Zone("Boat", null, 100, -1);
        boat.AddComponent<Animator>();
        boat.AddComponent<Rigidbody2D>();
        boat.AddComponent<BoatCtrl>();
        // Linecast skips disabled colliders, so the boat's collider zone cannot be hit until it is
        // enabled.
        Zone("BoatColider", boat).GetComponent<Collider2D>().enabled = false;
        GameObject elevator = Zone("Elevator", null, 120, -1);
        elevator.AddComponent<Rigidbody2D>();
        // The elevator is given a movement force of (0, 4), upward.
        elevator.AddComponent<ElevatorCtrl>().ForceMovement = new Vector2(0, 4);
    }
}
