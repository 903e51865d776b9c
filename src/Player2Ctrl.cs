/*
 * Controls the player character: horizontal movement, jumping with one extra jump in the air, a
 * shield, limited-use weapons, special powers, and life with short invincibility after a hit.
 * Named events arrive through InternalTrigger and touched trigger colliders through
 * OnTriggerEnter2D, and both act on shared fields such as moveInput, doubleJump, player_weapon,
 * attackCounter and lifeCounter. FixedUpdate turns moveInput into velocity on each physics step,
 * while MotionDebounce polls ground contact every 0.05 seconds to end falls and restore the air
 * jump. Weapon and life changes are sent back out through EventManager.
 */
using UnityEngine;
using System;

public class Player2Ctrl : InternalTriggerBasePersonas
{

    /// <summary>
    /// Horizontal speed, multiplied by moveInput in FixedUpdate; IncriseVelocity and
    /// DecriseVelocity change it by 30.
    /// </summary>
    public int speed;
    /// <summary>
    /// When set, PlayerInit starts the speed ramp at once.
    /// </summary>
    public bool fast_start = false;
    /// <summary>
    /// Starts at 10 and is clamped to 10 whenever LifeIncrease raises it.
    /// </summary>
    private int lifeCounter = 10;
    /// <summary>
    /// Number of attacks each non-sword weapon pickup grants before the player falls back to the
    /// sword.
    /// </summary>
    private int kNumAttack = 10;
    private GameObject Axe;
    private GameObject Pickaxe;
    private GameObject Crossbow;
    private GameObject Pike;
    private GameObject MultAxe;
    private GameObject MultCrossbow;
    private GameObject MultPickaxe;
    private GameObject MultPike;
    private GameObject MultSword;
    private Animator myAnimator;
    private Rigidbody2D rb;
    /// <summary>
    /// Fraction of speed applied horizontally, taken from 0 to 1 by the InitVelocity tween;
    /// triggers set it to 0 to halt the player.
    /// </summary>
    private float moveInput;
    private GameObject CheckGround;
    /// <summary>
    /// Set once the air jump has been used, and blocks further jumps until MotionDebounce clears
    /// it.
    /// </summary>
    private bool doubleJump;
    private Anima2D.SpriteMeshAnimation WeaponAnim;
    /// <summary>
    /// Remaining uses of the current weapon. A sword pickup sets it to 0 because plain sword swings
    /// never spend it.
    /// </summary>
    private int attackCounter;
    private bool isAlive;
    private Transform AttackPosition;
    /// <summary>
    /// While true, LifeCtrl ignores hits.
    /// </summary>
    private bool invensibleFlag;
    private bool shieldEnabled;
    private EdgeCollider2D shieldColider;
    private kWeaponType player_weapon;
    private kWeaponSpecialEvent player_special_attack;

    /// <summary>
    /// Each value is also the frame index of the weapon sprite animation, so frame 0 shows no
    /// weapon and the order must match the sprite frames. The same number is sent in the WeaponType
    /// event.
    /// </summary>
    enum kWeaponType
    {
        None = 0,
        Sword,
        Axe,
        Pickaxe,
        Pike,
        Crossbow,
    }

    enum kWeaponEvent
    {
        None = 0,
        InitSword,
        InitAxe,
        InitPike,
        InitPickaxe,
        InitCrossbow,
        Attack,
    }

    /// <summary>
    /// In this class only Multi is assigned, and it lasts for a single attack.
    /// </summary>
    enum kWeaponSpecialEvent
    {
        None = 0,
        Multi,
        Shield,
        Giant,
    }

    void Start()
    {
        this.isAlive = true;
        // Sends the starting life count so the life display begins at 10.
        EventManager.TriggerEvent("SetLifeCanvas", this.lifeCounter.ToString(), "InternalTriggerCtrl");
        this.myAnimator = GetComponent<Animator>();
        this.rb = GetComponent<Rigidbody2D>();
        this.CheckGround = GameObject.Find("PlayerCheckGround");
        this.shieldColider = GameObject.Find("player_escudo").GetComponent<EdgeCollider2D>();
        // The player_sword object supplies both the weapon sprite animation and the point where
        // thrown weapons spawn.
        GameObject aux_gameObject = GameObject.Find("player_sword");
        this.WeaponAnim = aux_gameObject.GetComponent<Anima2D.SpriteMeshAnimation>();
        this.AttackPosition = aux_gameObject.transform;
        // Polls landing and double-jump state every 0.05 seconds, starting after 0.01 seconds;
        // MotionDebounce is called by name.
        InvokeRepeating("MotionDebounce", 0.01f, 0.05f);
        // Needs WeaponAnim and shieldColider from the lines above. It starts with no weapon shown
        // and the shield collider off.
        this.WeaponUpdate(kWeaponType.None);
        this.ShieldDisable();

        // The sword has no prefab here: its plain attack is only an animation, and its Multi
        // attack spawns MultSword.
        this.Axe = (GameObject)Resources.Load("prefabs/axe", typeof(GameObject));
        this.Pike = (GameObject)Resources.Load("prefabs/pike", typeof(GameObject));
        this.MultAxe = (GameObject)Resources.Load("prefabs/MultAxe", typeof(GameObject));
        this.MultSword = (GameObject)Resources.Load("prefabs/MultSword", typeof(GameObject));

        this.Pickaxe = (GameObject)Resources.Load("prefabs/Pickaxe_Player", typeof(GameObject));
        this.Crossbow = (GameObject)Resources.Load("prefabs/Crossbow_Player", typeof(GameObject));

        this.MultCrossbow = (GameObject)Resources.Load("prefabs/MultCrossbow", typeof(GameObject));
        this.MultPickaxe = (GameObject)Resources.Load("prefabs/MultPickaxe", typeof(GameObject));
        this.MultPike = (GameObject)Resources.Load("prefabs/MultPike", typeof(GameObject));
    }

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "PlayerInit":
                if (this.fast_start)
                    InitVelocity();
                break;
            case "PlayerKillProcess":
                this.isAlive = false;
                this.myAnimator.SetTrigger("set_shield_stop");
                this.myAnimator.SetTrigger("set_kill");
                // Moves the player to layer 9 and cancels any pending InvensibleTimer, which would
                // otherwise move it back to layer 11 three seconds after a hit.
                gameObject.layer = 9;
                CancelInvoke("InvensibleTimer");
                break;
            case "StartAnimationShiledInit":
                // Ignored once the player is dead. While shieldEnabled is set, WeaponCtrlIAttack
                // refuses attacks.
                if (this.isAlive)
                {
                    this.myAnimator.SetTrigger("set_shield_start");
                    this.shieldEnabled = true;
                    this.ShieldEnable();
                }
                break;
            case "StartAnimationShiledEnd":
                this.myAnimator.SetTrigger("set_shield_stop");
                this.ShieldDisable();
                break;
            case "LevelStartPosition":
                // The payload is "x/y", an offset from the current position, and y gets an extra
                // 10, so "3/-2" moves the player 3 right and 8 up. A payload with fewer than two
                // parts throws; otherwise the speed ramp starts afterwards.
                if (payload != null)
                {
                    string[] initPosition = payload.Split('/');
                    float x = float.Parse(initPosition[0]);
                    float y = float.Parse(initPosition[1]);
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x + x, gameObject.transform.position.y + y + 10, gameObject.transform.position.z);
                    InitVelocity();
                }
                break;
            case "PlayerPowerUp":
                PowerUpProcess();
                break;
            case "LifeIncrease":
                if (payload != null)
                {
                    int increase_value = int.Parse(payload);
                    this.lifeCounter += increase_value;
                    // For example, 8 lives plus an increase of 5 gives 13, which is clamped to 10.
                    if (this.lifeCounter > 10)
                        this.lifeCounter = 10;
                    EventManager.TriggerEvent("SetLifeCanvas", this.lifeCounter.ToString(), "InternalTriggerCtrl");
                }
                break;
            // TimelineStopAll and BossEnd both restart the speed ramp after movement was halted.
            case "TimelineStopAll":
                InitVelocity();
                break;
            case "BossEnd":
                InitVelocity();
                break;
            case "JumpPlayerBtn":
                // A ground jump is 40 up and leaves doubleJump false, so one 30-up jump remains in
                // the air. That air jump sets doubleJump and blocks further jumps until landing.
                // Setting the whole velocity zeroes x briefly, but FixedUpdate rewrites x on the
                // next step.
                if (this.doubleJump == false)
                {
                    if(GroungCheck() == false)
                    {
                        this.doubleJump = true;
                        this.rb.velocity = Vector3.up * 30f;
                    } else
                        this.rb.velocity = Vector3.up * 40f;

                    SoundEffectsCtrl.instance.MakeJumpSound();

                }
                break;
            case "AttackPlayerBtn":
                this.WeaponCtrl(kWeaponEvent.Attack);
                break;
            case "GamePause":
                this.myAnimator.SetTrigger("set_shield_stop");
                break;
        }
    }

    public Vector3 GetRbVelocity()
    {        
        return this.rb.velocity;
    }

    public Rigidbody2D GetRb()
    {
        return this.rb;
    }

    /// <summary>
    /// Uses Unity's object truth test, which is false when there is no Rigidbody2D or it has been
    /// destroyed.
    /// </summary>
    public bool RbIsActive()
    {
        return GetRb() ? true : false;
    }

    public void invisibilitDisable()
    {
        this.invensibleFlag = false;
    }

    public void IncriseVelocity()
    {
        this.speed += 30;
    }

    public void DecriseVelocity()
    {
        this.speed -= 30;
    }

    public void KillAllActiveEnemies()
    {
        // Shakes the camera through an impulse, then raises KillActiveEnemies.
        InternalCameraImpulseCtrl.instance.InternalGenerateImpulse();
        EventManager.TriggerEvent("KillActiveEnemies", null, "InternalTriggerCtrl");
    }

    private bool GroungCheck()
    {
        bool result = false;
        // Casts a line from the player's position to the PlayerCheckGround point, hitting only the
        // Ground layer; any hit counts as grounded.
        if (Physics2D.Linecast(transform.position, CheckGround.transform.position, (int)1 << LayerMask.NameToLayer("Ground")))
        {
            result = true;
        }
        return result;
    }

    private void MotionDebounce()
    {
        // Landing during Jump_Fall ends the fall animation and restores the air jump. In any other
        // case the trigger is reset so a stale set_fall_end cannot fire later.
        if (GroungCheck() && myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Jump_Fall"))
        {
            myAnimator.SetTrigger("set_fall_end");
            doubleJump = false;
        }
        else
        {
            myAnimator.ResetTrigger("set_fall_end");
        }

        // Also clears doubleJump whenever the base layer is in Idle_Walk_Run.
        if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle_Walk_Run"))
        {
          if (doubleJump == true)
                doubleJump = false;
        }
    }

    private void WeaponUpdate(kWeaponType type)
    {
        this.player_weapon = type;
        // The weapon value picks the sprite frame. ShieldEnable then overrides it with frame 0 if
        // the shield is up, so changing weapon while shielded keeps the shield look and its
        // collider.
        WeaponAnim.frame = (int)type;
        ShieldEnable();
    }

    private void ShieldDisable()
    {
        // Restores the current weapon's frame, which ShieldEnable had replaced with 0.
        this.WeaponAnim.frame = (int)this.player_weapon;
        this.shieldEnabled = false;
        this.shieldColider.enabled = false;
    }

    private bool ShieldEnable()
    {
        // Does nothing and returns false unless StartAnimationShiledInit has set shieldEnabled.
        if(shieldEnabled)
        {
            this.WeaponAnim.frame = 0;
            this.shieldColider.enabled = true;
            return true;
        }
        return false;
    }

    private void WeaponCtrlClear()
    {
        // Pike and crossbow hold base attack animations that have to be stopped before switching
        // weapons.
        if (this.player_weapon == kWeaponType.Pike)
        {
            this.myAnimator.ResetTrigger("set_attack_pike_base_start");
            this.myAnimator.SetTrigger("set_attack_pike_base_stop");
        } else if (this.player_weapon == kWeaponType.Crossbow)
        {
            this.myAnimator.ResetTrigger("set_attack_crossbow_base_start");
            this.myAnimator.SetTrigger("set_attack_crossbow_base_stop");
        }
        this.WeaponUpdate(kWeaponType.None);        
    }

    private void WeaponCtrlInit(kWeaponEvent new_event)
    {
        // Every pickup clears the old weapon first. The sword returns early with attackCounter 0
        // and no coin sound, while the other weapons fall through to get kNumAttack uses. Any
        // non-Init event, such as Attack, leaves through the final else untouched.
        if (new_event == kWeaponEvent.InitAxe)
        {
            this.WeaponCtrlClear();
            this.WeaponUpdate(kWeaponType.Axe);
        }
        else if (new_event == kWeaponEvent.InitSword)
        {
            this.WeaponCtrlClear();
            this.WeaponUpdate(kWeaponType.Sword);
            this.attackCounter = 0;
            return;
        }
        else if (new_event == kWeaponEvent.InitPike)
        {
            this.WeaponCtrlClear();
            this.WeaponUpdate(kWeaponType.Pike);
            this.myAnimator.ResetTrigger("set_attack_pike_base_stop");
            this.myAnimator.SetTrigger("set_attack_pike_base_start");
        } else if (new_event == kWeaponEvent.InitPickaxe)
        {
            this.WeaponCtrlClear();
            this.WeaponUpdate(kWeaponType.Pickaxe);
        }
        else if (new_event == kWeaponEvent.InitCrossbow)
        {
            this.WeaponCtrlClear();
            this.WeaponUpdate(kWeaponType.Crossbow);
            this.myAnimator.ResetTrigger("set_attack_crossbow_base_stop");
            this.myAnimator.SetTrigger("set_attack_crossbow_base_start");
        }
        else
        {
            return;
        }

        this.attackCounter = this.kNumAttack;
        SoundEffectsCtrl.instance.MakeCoinSound();
    }

    private void WeaponCtrlIAttack(kWeaponEvent new_event)
    {
        // No attacks happen while the shield is up, and a pending Multi stays set for the next
        // attack.
        if (shieldEnabled)
            return;

        if (new_event == kWeaponEvent.Attack)
        {
            GameObject aux_attack = null;

            // A plain sword attack plays an animation and a sound, then returns before spawning
            // anything or counting down, so the sword never runs out.
            if (this.player_weapon == kWeaponType.Sword)
            {
                if (this.player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    aux_attack = this.MultSword;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    this.myAnimator.SetTrigger("set_attack_sword_effect");
                    SoundEffectsCtrl.instance.MakeAttack5Sound();
                    return;
                }
            }
            else if (this.player_weapon == kWeaponType.Axe)
            {
                if (this.player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    aux_attack = this.MultAxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                } else
                {
                    aux_attack = this.Axe;
                    SoundEffectsCtrl.instance.MakeAttack3Sound();
                }         
            }
            else if (this.player_weapon == kWeaponType.Pike)
            {
                if (this.player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    aux_attack = this.MultPike;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    aux_attack = this.Pike;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
            }
            else if (this.player_weapon == kWeaponType.Pickaxe)
            {
                if (this.player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    aux_attack = this.MultPickaxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    aux_attack = this.Pickaxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
            }
            else if (this.player_weapon == kWeaponType.Crossbow)
            {
                if (this.player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    aux_attack = this.MultCrossbow;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    aux_attack = this.Crossbow;
                    SoundEffectsCtrl.instance.MakeArrowAttackSound();
                }
            }
            else
            {
                // With no weapon there is nothing to throw.
                return;
            }

            if (this.player_weapon != kWeaponType.None)
            {
                this.myAnimator.SetTrigger("set_attack");
            }

            // The chosen prefab spawns at the sword's position with the prefab's own rotation and
            // is destroyed after 4 seconds.
            GameObject attack_instance = (GameObject)Instantiate(aux_attack, this.AttackPosition.position, aux_attack.transform.rotation);
            Destroy(attack_instance, 4f);

            // This single attack uses up Multi.
            this.player_special_attack = kWeaponSpecialEvent.None;
            this.attackCounter--;

            // For example, an axe pickup gives 10 uses, and the tenth throw brings the counter to
            // 0 and switches back to the sword. The inner WeaponCtrl call reports the sword and 0,
            // and the outer call then reports the same values again.
            if (this.attackCounter <= 0)
            {
                this.WeaponCtrl(kWeaponEvent.InitSword);
            }              
        }
    }

    private void WeaponCtrl(kWeaponEvent new_event)
    {

        // Dead players ignore all weapon events.
        if (!this.isAlive)
            return;

        // Both steps run for every event but each acts only on its own event kinds, so one entry
        // point handles both pickups and attacks. The weapon is sent as its number, for example
        // Axe as "2", followed by the remaining uses.
        this.WeaponCtrlInit(new_event);
        this.WeaponCtrlIAttack(new_event);
        EventManager.TriggerEvent("WeaponType", ((int)this.player_weapon).ToString(), "InternalTriggerCtrl");
        EventManager.TriggerEvent("WeaponValue", this.attackCounter.ToString(), "InternalTriggerCtrl");
    }

    private void PowerUpProcess()
    {
        if (!this.isAlive)
            return;

        // The special value chooses the power: 1 fires a Multi version of the current weapon at
        // once, 2 gives a special shield, and 3 or more the giant form. Lower values do nothing
        // and leave the slider as it is.
        int special_weapon = Database.instance.DbGet_SpecialBarValue("");
        if (special_weapon == 1)
        {
            this.player_special_attack = kWeaponSpecialEvent.Multi;
            this.WeaponCtrl(kWeaponEvent.Attack);
        }
        else if(special_weapon == 2)
        {
            // Nothing in this method clears invensibleFlag; invisibilitDisable or InvensibleTimer
            // does.
            this.invensibleFlag = true;
            this.myAnimator.SetTrigger("set_shield_start");
            this.myAnimator.SetTrigger("set_special_shield");
            this.WeaponAnim.frame = 0;
            SoundEffectsCtrl.instance.MakeSpecialShieldSound();
        } else if(special_weapon >= 3)
        {
            SoundEffectsCtrl.instance.MakeSpecialGiantSound();
            this.myAnimator.SetTrigger("set_special_giant");
            this.invensibleFlag = true;
        } else
        {
            return;
        }

        // SliderClear is sent only after a power has been used.
        EventManager.TriggerEvent("SliderClear", null, "InternalTriggerCtrl");
    }

    /// <summary>
    /// Called by name through Invoke three seconds after a hit, and puts the player back on layer
    /// 11.
    /// </summary>
    private void InvensibleTimer()
    {
        this.invensibleFlag = false;
        gameObject.layer = 11;
        this.myAnimator.SetTrigger("set_invensible_stop");
    }

    private void LifeCtrl()
    {
        if (this.invensibleFlag)
            return;

        SoundEffectsCtrl.instance.MakePain3Sound();

        // A hit at 1 life raises GameEnd without lowering the count, so from 2 lives the first hit
        // leaves 1 and the next ends the game. Any other hit costs one life and makes the player
        // untouchable for 3 seconds through the flag and layer 9.
        if (this.lifeCounter > 1)
        {
            gameObject.layer = 9;
            this.myAnimator.SetTrigger("set_invensible_start");
            this.lifeCounter--;
            this.invensibleFlag = true;
            Invoke("InvensibleTimer", 3f);
            EventManager.TriggerEvent("SetLifeCanvas", this.lifeCounter.ToString(), "InternalTriggerCtrl");
        } else
        { 
            EventManager.TriggerEvent("GameEnd", null, "InternalTriggerCtrl");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!this.isAlive)
            return;

        // Triggers are matched by object name, so renaming a scene object breaks its effect.
        if (other.name == "TriggerInitCanvas")
        {
            EventManager.TriggerEvent("ControlsInit", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("CameraZoomOut", null, "InternalTriggerCtrl");
        }

        if (other.name == "TriggerHelpCanvas")
        {
            EventManager.TriggerEvent("HelpInit", null, "InternalTriggerCtrl");
        }
        
        if (other.name == "TriggerBossStart")
        {
            EventManager.TriggerEvent("InternalBossStart", null, "InternalTriggerCtrl");
            // The boss and boat sections give 100 uses of the current weapon and stop horizontal
            // movement by zeroing moveInput.
            this.attackCounter = 100;
            this.moveInput = 0;
        }

        if (other.name == "TriggerElevatorStart")
        {
            this.moveInput = 0;
            EventManager.TriggerEvent("InternalElevatorStart", null, "InternalTriggerCtrl");
        }

        if (other.name == "TriggerBoat")
        {
            EventManager.TriggerEvent("InternalBossStart", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("InternalBoatStart", null, "InternalTriggerCtrl");
            this.attackCounter = 100;
            this.moveInput = 0;
            // Enables the collider on the BoatColider object, which is found by name.
            GameObject.Find("BoatColider").GetComponent<Collider2D>().enabled = true;
        }

        if (other.name == "TriggerKillFall")
        {
            EventManager.TriggerEvent("GameEnd", null, "InternalTriggerCtrl");
            this.moveInput = 0;
        }

        // Enemy weapons and attackers are matched by name, and each one costs a life through
        // LifeCtrl unless the player is invincible.
        if (other.name == ("lanca")
            || other.name == ("arma")
            || other.name == ("arma_direita")
            || other.name == ("arrow(Clone)")
            || other.name == ("Pickaxe(Clone)")
            || other.name == ("arrow_45(Clone)")
            || other.name == ("arrow_80(Clone)")
            || other.name == ("mass")
            || other.name == ("Wolf(Clone)")
            || other.name == ("WildWolf")
            || other.name == ("Archer_knife")
            || other.name == ("knife"))
        {
            LifeCtrl();
        }

        // Pickups return at once, so the checks below are skipped for them.
        if (other.name == ("PlayerWeapons"))
        {
            this.WeaponCtrl(kWeaponEvent.InitSword);
            return;
        }

        if (other.name == ("PlayerWeaponsAxe"))
        {
            this.WeaponCtrl(kWeaponEvent.InitAxe);
            return;
        }

        if (other.name == ("PlayerWeaponsPike"))
        {
            this.WeaponCtrl(kWeaponEvent.InitPike);
            return;
        }

        if(other.name == ("PlayerWeaponsPickaxe"))
        {
            this.WeaponCtrl(kWeaponEvent.InitPickaxe);
            return;
        }

        if (other.name == ("PlayerWeaponscrossbow"))
        {
            this.WeaponCtrl(kWeaponEvent.InitCrossbow);
            return;
        }

        if (other.name == "TriggerWinGame")
        {
            EventManager.TriggerEvent("GameWin", null, "InternalTriggerCtrl");           
        }

        if(other.name == "TriggerEndingGameScene")
        {
            EventManager.TriggerEvent("EndingGameScene", null, "InternalTriggerCtrl");
        }

        if(other.name == "TriggerCelebration")
        {
            SoundEffectsCtrl.instance.MakeCelebrationSound();
        }

        // Launches the player with upward velocity 40, like a ground jump, without spending the
        // air jump.
        if(other.name == "TriggerPlayerJump")
        {
            this.rb.velocity = Vector3.up * 40f;
        }
    }

    /// <summary>
    /// iTween calls this onupdate target by name with each tweened value.
    /// </summary>
    private void ChangeVelocityBlur(float newValue)
    {
        this.moveInput = newValue;
    }

    private void InitVelocity()
    {
        // Ramps moveInput from 0 to 1 over one second so speed builds up gradually. For example,
        // with speed 10, a moveInput of 0.5 gives 5 units per second.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1f,
             "time", 1f, "onupdate", "ChangeVelocityBlur"));
    }

    void FixedUpdate()
    {
        if (this.isAlive)
        {
            // Only x is driven, and y is kept so gravity and jumps still work. The animator
            // receives the vertical speed and the unsigned horizontal speed.
            rb.velocity = new Vector2(moveInput * speed, rb.velocity.y);
            myAnimator.SetFloat("speed_y", rb.velocity.y);
            myAnimator.SetFloat("speed_x", Math.Abs(rb.velocity.x));
        }
        else
        {
            // After death x is held at 0, while the body can still fall.
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
    }
}
