using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerCtrl : InternalTriggerBasePersonas
{
    private Vector2 Jump_force_ = new Vector2(3.0f, 40.0f);
    private Vector2 ForceMovement = new Vector2(0.0f, 0.0f);

    private float PlayerVelocity = 16.0f;

    private int lifeCounter = 10;
    private int power_up_velocity = 1;
    private int kNumAttack = 10;

    private enum kWeaponEvent
    {
        None,
        InitSword,
        InitAxe,
        InitPike,
        InitPickaxe,
        InitCrossbow,
        Attack,
        AttackAnimation
    };

    private enum kWeaponSpecialEvent
    {
        None,
        Multi,
        Shield,
        Giant,
    };

    private enum kWeaponType
    {
        None,
        Sword,
        Pike,
        Axe,
        Pickaxe,
        Crossbow,
    };

    GameObject Axe;
    GameObject Pickaxe;
    GameObject Crossbow;
    GameObject Pike;

    GameObject MultAxe;
    GameObject MultCrossbow;
    GameObject MultPickaxe;
    GameObject MultPike;
    GameObject MultSword;

    GameObject CheckGround;
    GameObject shield;
    GameObject Weapon;
    GameObject WeaponAxe;
    GameObject WeaponSword;
    GameObject WeaponPike;
    GameObject WeaponPickaxe;
    GameObject WeaponCrossbow;

    Transform AttackPosition;

    Vector3 jump_full;
    Vector3 jump_half;
    Rigidbody2D rb;
    Animator myAnimator;

    bool free_loop = true;
    bool isAlive;
    int attackCounter;
    bool invensibleFlag;

    kWeaponType player_weapon;
    kWeaponSpecialEvent player_special_attack;

    public bool fast_start;

    /*************************************************************** Interface */

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "PlayerKillProcess":
                isAlive = false;
                myAnimator.SetTrigger("set_shield_end");
                myAnimator.SetTrigger("set_kill_front");
                this.gameObject.layer = 9;
                CancelInvoke("InvensibleTimer");
                break;

            case "PlayerJumpWallProcess":
            {
                PlayerJumpWallProcess();
                break;
            }

            case "StartAnimationJumpHole":
            {
                if( GroungCheck() == true &&
                    (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_run") ||
                        myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_idle")))
                {
                    myAnimator.SetTrigger("set_jump_hole");
                    SoundEffectsCtrl.instance.MakeJumpSound();
                    free_loop = false;
                    ApplyVelocity();
                }
                else if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_fall_start") ||
                        myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_jump_hole"))
                {
                    myAnimator.SetTrigger("set_double_jump");
                    SoundEffectsCtrl.instance.MakeJumpSound();
                    free_loop = false;
                }
                break;
            }

            case "StartAnimationAttack":
            {
                if(myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_roll") == false)
                {
                    WeaponCtrl(kWeaponEvent.AttackAnimation);
                }
                break;
            }

            case "StartAnimationShiledInit":
            {
                if(isAlive)
                {
                    myAnimator.SetTrigger("set_shield_init");
                }
                break;
            }

            case "StartAnimationShiledEnd":
            {
                myAnimator.SetTrigger("set_shield_end");
                break;
            }

            case "StartAnimationRoll":
            {
                if(isAlive && GroungCheck() &&
                        myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_run"))
                {
                    myAnimator.SetTrigger("set_roll");
                }
                break;
            }

            case "PlayerVelocity":
            {
                if(payload != null)
                {
                    float  value = float.Parse(payload);
                    SetPlayerVelocity(value);
                }
                break;
            }

            case "PlayerAnimationSpeed":
            {
                if(payload != null)
                {
                    int  value = int.Parse(payload);
                    AnimationSpeed(value);
                    if (fast_start)
                    {
                        myAnimator.SetTrigger("set_run");
                        StartRun();
                    }
                    else
                        myAnimator.SetTrigger("set_init");
                }
                break;
            }

            case "LevelStartPosition":
            {
                if(payload != null)
                {
                    string[] coords = payload.Split('/');
                    float x = float.Parse(coords[0]);
                    float y = float.Parse(coords[1]);
                    transform.position = new Vector3(transform.position.x + x, transform.position.y + y + 10, transform.position.z);
                }
                break;
            }

            case "PlayerPowerUp":
            {
                PowerUpProcess();
                break;
            }

            case "LifeIncrease":
            {
                if(payload != null)
                {
                    int val = int.Parse(payload);
                    lifeCounter += val;
                    if(lifeCounter > 10)
                    {
                        lifeCounter = 10;
                    }
                    EventManager.TriggerEvent ("SetLifeCanvas", lifeCounter.ToString(), typeof(InternalTriggerCtrl).Name);
                }
                break;
            }
        }
    }

    /************************************************************* Initialize */

    void Start()
    {
        /* Get components reference */
        myAnimator = GetComponent<Animator>();
        #if UNITY_EDITOR
            if(myAnimator == null)
            {
                Debug.LogError("ERROR - PlayerCtrl (line 152)");
            }
        #endif

        /* Jump velocity structures */
        jump_full = new Vector2(Jump_force_.x, Jump_force_.y);
        jump_half = new Vector2( jump_full.x / 2, jump_full.y / 2);

        /* Get physics component reference  */
        rb = GetComponent<Rigidbody2D> ();
        #if UNITY_EDITOR
            if(rb == null)
            {
                Debug.LogError("ERROR - PlayerCtrl (line 152)");
            }
        #endif

        /* Initial animation speed - slow */
        AnimationSpeed(0);

        /* Initial flag */
        isAlive = true;

        #if UNITY_EDITOR
            Debug.Log("DEBUG - Player Sucessful Init");
        #endif

        /* Gameobjects reference */
        AttackPosition = GameObject.Find("PLayer_leaft_hand").transform;
        CheckGround = GameObject.Find("PlayerCheckGround");
        WeaponAxe = GameObject.Find("player_axe_static");
        WeaponSword = GameObject.Find("player_sword");
        WeaponPike = GameObject.Find("player_pike");
        WeaponPickaxe = GameObject.Find("player_pikeaxe");
        WeaponCrossbow = GameObject.Find("player_crossbow");

        #if UNITY_EDITOR
            if(CheckGround == null || WeaponAxe == null || WeaponSword == null || WeaponPike == null || WeaponPickaxe == null || WeaponCrossbow == null)
            {
                Debug.LogError("ERROR GameObject.Find");
            }
        #endif

        /* Weapon initial step */
        WeaponCtrl(kWeaponEvent.InitSword);

        /* Disable all the weapons at the begining */
        WeaponAxe.SetActive(false);
        WeaponSword.SetActive(false);
        WeaponPike.SetActive(false);
        WeaponPickaxe.SetActive(false);
        WeaponCrossbow.SetActive(false);

        /* Player shield reference */
        shield = GameObject.Find("player_shield1_0");
        shield.SetActive(false);

        /* Attack initial condition */
        Axe = Resources.Load("prefabs/axe", typeof(GameObject)) as GameObject;
        Pike = Resources.Load("prefabs/pike", typeof(GameObject)) as GameObject;

        MultAxe = Resources.Load("prefabs/MultAxe", typeof(GameObject)) as GameObject;
        MultSword = Resources.Load("prefabs/MultSword", typeof(GameObject)) as GameObject;

        Pickaxe = Resources.Load("prefabs/Pickaxe_Player", typeof(GameObject)) as GameObject;
        Crossbow = Resources.Load("prefabs/Crossbow_Player", typeof(GameObject)) as GameObject;

        MultCrossbow = Resources.Load("prefabs/MultCrossbow", typeof(GameObject)) as GameObject;
        MultPickaxe = Resources.Load("prefabs/MultPickaxe", typeof(GameObject)) as GameObject;
        MultPike = Resources.Load("prefabs/MultPike", typeof(GameObject)) as GameObject;

        /* Set life counter start value */
        EventManager.TriggerEvent ("SetLifeCanvas", lifeCounter.ToString(), typeof(InternalTriggerCtrl).Name);

        /* Back to normal state */
        InvokeRepeating("MotionDebounce", 0.01f, 0.05f);

        if (fast_start == false)
            myAnimator.SetTrigger("set_init");
    }

    public void StartRun()
    {
        ForceMovement.x = PlayerVelocity;
    }

    /******************************************************** Utility functions */

    public void StartAttack()
    {
        WeaponCtrl(kWeaponEvent.Attack);
    }

    public void ApplyVelocity()
    {
        rb.velocity = jump_full;
    }

    public void ApplyVelocityHalf()
    {
        rb.velocity = jump_half;
    }

    public void CreateWeapon()
    {
        Weapon.SetActive(true);
    }

    public void DestroyWeapon(){
        Weapon.SetActive(false);
    }

    public void CreateShield()
    {
        shield.SetActive(true);
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }

    public void KillAllActiveEnemies()
    {
        EventManager.TriggerEvent ("KillActiveEnemies", null, typeof(InternalTriggerCtrl).Name);
        invensibleFlag = false;
    }

    public void AnimationSpeed(int val)
    {
        myAnimator.speed = val;
    }

    public Transform GetTranform()
    {
        return transform;
    }

    public Vector3 GetRbVelocity()
    {
        return rb.velocity;
    }

    public Rigidbody2D GetRb()
    {
        return rb;
    }

    public bool RbIsActive()
    {
        return rb ? true : false;
    }

    /************************************************************ Power Up FSM */

    public void PowerUpVelocity(int val)
    {
        power_up_velocity = val;
    }

    public void SetLayerWeight()
    {
        myAnimator.SetLayerWeight(1, 1);
    }

    public void ResetLayerWeight()
    {
        myAnimator.SetLayerWeight(1, 0);
    }

    public void FinishSpecial()
    {
         invensibleFlag = false;
    }

    /************************************************************ Weapon FSM */

    private void WeaponCtrlClear()
    {
        if(player_weapon == kWeaponType.Axe)
        {
            WeaponAxe.SetActive(false);
        }
        else if(player_weapon == kWeaponType.Sword)
        {
            WeaponSword.SetActive(false);
        }
        else if(player_weapon == kWeaponType.Pike)
        {
            WeaponPike.SetActive(false);
            myAnimator.SetTrigger("set_attack_pike_base_end");
        }
        else if(player_weapon == kWeaponType.Pickaxe)
        {
            WeaponPickaxe.SetActive(false);
        }
        else if(player_weapon == kWeaponType.Crossbow)
        {
            WeaponCrossbow.SetActive(false);
            myAnimator.SetTrigger("set_attack_crossbow_base_end");
        }
    }

    private void WeaponCtrlInit(kWeaponEvent new_event)
    {
        if(new_event == kWeaponEvent.InitAxe)
        {
            WeaponCtrlClear();
            WeaponAxe.SetActive(true);
            Weapon = WeaponAxe;
            player_weapon = kWeaponType.Axe;
            attackCounter += kNumAttack;
        }

        else if(new_event == kWeaponEvent.InitSword)
        {
            WeaponCtrlClear();
            WeaponSword.SetActive(true);
            Weapon = WeaponSword;
            player_weapon = kWeaponType.Sword;
            attackCounter = 0;
            return;
        }

        else if(new_event == kWeaponEvent.InitPike)
        {
            WeaponCtrlClear();
            WeaponPike.SetActive(true);
            Weapon = WeaponPike;
            player_weapon = kWeaponType.Pike;
            myAnimator.SetTrigger("set_attack_pike_base_start");
            attackCounter += kNumAttack;
        }

        else if(new_event == kWeaponEvent.InitPickaxe)
        {
            WeaponCtrlClear();
            WeaponPickaxe.SetActive(true);
            Weapon = WeaponPickaxe;
            player_weapon = kWeaponType.Pickaxe;
            attackCounter += kNumAttack;
        }

        else if(new_event == kWeaponEvent.InitCrossbow)
        {
            WeaponCtrlClear();
            WeaponCrossbow.SetActive(true);
            Weapon = WeaponCrossbow;
            player_weapon = kWeaponType.Crossbow;
            myAnimator.SetTrigger("set_attack_crossbow_base_start");
            attackCounter += kNumAttack;
        }

        else
        {
            return;
        }

        SoundEffectsCtrl.instance.MakeCoinSound();
    }

    private void WeaponCtrlIAttack(kWeaponEvent new_event)
    {
        if(new_event == kWeaponEvent.AttackAnimation)
        {
            if(player_weapon == kWeaponType.Axe)
            {
                myAnimator.SetTrigger("set_attack_axe");
            }
            else if(player_weapon == kWeaponType.Sword)
            {
                myAnimator.SetTrigger("set_attack_sword");
                SoundEffectsCtrl.instance.MakeAttack5Sound();
            }
            else if(player_weapon == kWeaponType.Pike)
            {
                myAnimator.SetTrigger("set_attack_pike");
            }
            else if(player_weapon == kWeaponType.Pickaxe)
            {
                myAnimator.SetTrigger("set_attack_axe");
            }
            else if(player_weapon == kWeaponType.Crossbow)
            {
                myAnimator.SetTrigger("set_attack_crossbow");
            }
        }

        else if(new_event == kWeaponEvent.Attack)
        {
            GameObject playerAttack = null;

            if(player_weapon == kWeaponType.Sword)
            {
                if(player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    playerAttack = MultSword;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    return;
                }
            }
            else if(player_weapon == kWeaponType.Axe)
            {
                if(player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    playerAttack = MultAxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    playerAttack = Axe;
                    SoundEffectsCtrl.instance.MakeAttack3Sound();
                }
            }
            else if(player_weapon == kWeaponType.Pike)
            {
                if(player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    playerAttack = MultPike;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    playerAttack = Pike;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
            }
            else if(player_weapon == kWeaponType.Pickaxe)
            {
                if(player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    playerAttack = MultPickaxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    playerAttack = Pickaxe;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
            }
            else if(player_weapon == kWeaponType.Crossbow)
            {
                if(player_special_attack == kWeaponSpecialEvent.Multi)
                {
                    playerAttack = MultCrossbow;
                    SoundEffectsCtrl.instance.MakeAttack4Sound();
                }
                else
                {
                    playerAttack = Crossbow;
                    SoundEffectsCtrl.instance.MakeArrowAttackSound();
                }
            }
            else
            {
                #if UNITY_EDITOR
                    Debug.LogError("ERROR - PlayerCtrl (around line 351)");
                #endif
                return;
            }

            GameObject attack = Instantiate(playerAttack, AttackPosition.position, playerAttack.transform.rotation) as GameObject;
            Destroy (attack, 3.3f);
            player_special_attack = kWeaponSpecialEvent.None;
            attackCounter--;

            if(attackCounter <= 0)
            {
                WeaponCtrl(kWeaponEvent.InitSword);
            }
        }
    }

    private void WeaponCtrl(kWeaponEvent new_event)
    {
        if(!isAlive)
        {
            return;
        }

        WeaponCtrlInit(new_event);
        WeaponCtrlIAttack(new_event);
    }

    private bool GroungCheck()
    {
        bool result = false;

        if( Physics2D.Linecast( transform.position, CheckGround.transform.position,
            1 << LayerMask.NameToLayer("Ground")))
        {
            result = true;
        }

        return result;
    }

    private void PowerUpProcess()
    {
        /* Dead player can't use special weapons */
        if(!isAlive)
            return;

        int value = Database.instance.DbGet_SpecialBarValue("");
        Debug.Log("TESTE: " + Database.instance.DbGet_SpecialBarValue(""));

        if(value == 1)
        {
            player_special_attack = kWeaponSpecialEvent.Multi;
            WeaponCtrl(kWeaponEvent.AttackAnimation);
        }
        else if(value == 2)
        {
            invensibleFlag = true;
            myAnimator.SetTrigger("power_up_2");
            SoundEffectsCtrl.instance.MakeSpecialShieldSound();
        }
        else if(value >= 3)
        {
            SoundEffectsCtrl.instance.MakeSpecialGiantSound();
            myAnimator.SetTrigger("power_up_1");
            invensibleFlag = true;
        }
        else
        {
            return;
        }

        EventManager.TriggerEvent ("SliderClear", null, typeof(InternalTriggerCtrl).Name);
    }

    private void PlayerJumpWallProcess()
    {
        SetPlayerVelocity(PlayerVelocity);
        myAnimator.SetTrigger("set_jump_wall");
        SoundEffectsCtrl.instance.MakeJumpSound();
    }

    private void InvensibleTimer()
    {
        invensibleFlag = false;
        this.gameObject.layer = 11;
        myAnimator.SetTrigger("set_invensible_end");
        CancelInvoke("InvensibleTimer");
    }

    private void SetPlayerVelocity(float val)
    {
        ForceMovement.x = val;
    }

    private void LifeCtrl()
    {
        /* Invensible player*/
        if(invensibleFlag)
            return;

        /* Pain animation */
        SoundEffectsCtrl.instance.MakePain3Sound();


        if(lifeCounter > 1)
        {
            this.gameObject.layer = 9;
            myAnimator.SetTrigger("set_invensible_start");
            lifeCounter --;
            invensibleFlag = true;
            InvokeRepeating("InvensibleTimer", 3.0f, 10.0f);
            EventManager.TriggerEvent ("SetLifeCanvas", lifeCounter.ToString(), typeof(InternalTriggerCtrl).Name);
            #if UNITY_EDITOR
                Debug.Log("DEBUG - Player lifes: " + lifeCounter);
            #endif
        }
        else
        {
            EventManager.TriggerEvent ("GameEnd", null, typeof(InternalTriggerCtrl).Name);
            SetPlayerVelocity( 0.0f );
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(!isAlive)
            return;

        if (other.name == "TriggerJumpWindow")
        {
             SoundEffectsCtrl.instance.MakeJumpSound();
             myAnimator.SetTrigger("set_jump_low");
        }

        if (other.name == "TriggerJumpWall")
        {
            SoundEffectsCtrl.instance.MakeJumpSound();
            PlayerJumpWallProcess();
        }

        if (other.name == "TriggerInitCanvas")
        {
            EventManager.TriggerEvent ("ControlsInit", null, typeof(InternalTriggerCtrl).Name);
            EventManager.TriggerEvent ("CameraZoomOut", null, typeof(InternalTriggerCtrl).Name);
        }

        if (other.name == "TriggerHelpCanvas")
        {
            EventManager.TriggerEvent ("HelpInit", null, typeof(InternalTriggerCtrl).Name);
        }

        if (other.name == "TriggerFall")
        {
            myAnimator.SetTrigger("set_fall");
        }

        if (other.name == "TriggerKillFall")
        {
            EventManager.TriggerEvent ("GameEnd", null, typeof(InternalTriggerCtrl).Name);
            myAnimator.SetTrigger("set_fail_jump_hole");
            SetPlayerVelocity( 0.0f );
        }

        if (other.name == "TriggerBossStart")
        {
            myAnimator.SetTrigger("set_idle");
            SetPlayerVelocity( 0.0f );
            EventManager.TriggerEvent ("InternalBossStart", null, typeof(InternalTriggerCtrl).Name);
            attackCounter = 999;
        }

        if (other.name == "pikeman_angry")
        {
            myAnimator.SetTrigger("set_punch");
        }

        if (other.name == "lanca"           ||
            other.name == "reape"           ||
            other.name == "arrow(Clone)"    ||
            other.name == "Pickaxe(Clone)"  ||
            other.name == "arrow_45(Clone)" ||
            other.name == "arrow_80(Clone)" ||
            other.name == "mass"            ||
            other.name == "Wolf(Clone)"     ||
            other.name == "WildWolf"        ||
            other.name == "Archer_knife"    ||
            other.name == "knife")
        {
            LifeCtrl();
        }

        if (other.name == "PlayerWeapons")
        {
            myAnimator.SetTrigger("set_catch_weapon");
        }

        if (other.name == "PlayerWeaponsAxe")
        {
            WeaponCtrl(kWeaponEvent.InitAxe);
        }

        if (other.name == "PlayerWeaponsPike")
        {
            WeaponCtrl(kWeaponEvent.InitPike);
        }

        if (other.name == "PlayerWeaponsPickaxe")
        {
            WeaponCtrl(kWeaponEvent.InitPickaxe);
        }

        if (other.name == "PlayerWeaponscrossbow")
        {
            WeaponCtrl(kWeaponEvent.InitCrossbow);
        }

        if (other.name == "TriggerWinGame")
        {
            EventManager.TriggerEvent ("GameWin", null, typeof(InternalTriggerCtrl).Name);
            SetPlayerVelocity( 0.0f );
        }

        if(other.name == "TriggerEndingGameScene")
        {
            EventManager.TriggerEvent("EndingGameScene", null, typeof (InternalTriggerCtrl).Name);
        }

        if (other.name == "TriggerCelebration")
        {
            SoundEffectsCtrl.instance.MakeCelebrationSound();
        }
    }

    #region MotionDebounce
    //************************************************************ Animation signals
    //**************************************
    void MotionDebounce()
    {
        //Player is in the ground level
        if (free_loop == false)
        {
            if (GroungCheck() == true)
            {
                if(myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_fall_start"))
                {
                    myAnimator.ResetTrigger("set_fall");
                    myAnimator.SetTrigger("set_fall_end");

                    free_loop = true;
                }
            }
        }
        else
        {
            if (GroungCheck() == false)
            {
                if(myAnimator.GetCurrentAnimatorStateInfo(0).IsName("player_run"))
                {
                    myAnimator.SetTrigger("set_fall");

                    free_loop = false;
                }
            }
        }
    }
    #endregion

    #region Movement
    //************************************************************** Continuos force application
    //**************************************
    void FixedUpdate ()
    {
        if(!isAlive)
        {
            myAnimator.SetTrigger("set_shield_end");
            myAnimator.SetTrigger("set_kill_front");
        }

        //ANDAR
        rb.velocity = new Vector2
        (
            power_up_velocity * ForceMovement.x,
            rb.velocity.y
        );
    }
    #endregion
}
