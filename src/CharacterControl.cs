/*
 * Drives the player fighter: it turns keyboard or mouse input, or calls to TakeInputSwipe, into
 * attacks, walks toward a target position, tracks health and death, and manages the time scale.
 * Each attack sets the animator's kick number and Hit trigger, enables the hand or leg collider
 * pair, nudges the move target, and starts a cooldown during which further swipes are ignored.
 * When the selected enemy is within one hit and is the only enemy, the attack becomes a finishing
 * move that slows time and repositions CameraEffect. It relies on the GameManager, EnemyManager,
 * CameraEffect and AudioManager static instances.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    public static CharacterControl _instance;
    public Animator _self;

    /// <summary>
    /// True while an attack cooldown runs; TakeInputSwipe ignores input until Update clears it once
    /// Time.time passes swipeTimeVal.
    /// </summary>
    public bool takenSwipe;
    Vector3 val;
    float swipeTimeVal;

    float enemyDistance;


    /// <summary>
    /// Only when true does Update read keyboard and mouse input, the Buttons move handlers act, and
    /// swipes get sent in multiplayer.
    /// </summary>
    public bool isMineControl;
    /// <summary>
    /// Compared with damage in TakeInputSwipe to choose a finishing move.
    /// </summary>
    public float selectedEnemyHealth;
    public GameObject handCollider1, handCollider2, legCollider1, legCollider2;

    public float speed;
    public float damage;

    /// <summary>
    /// Position the character walks toward in Update; attacks and the Buttons move handlers shift
    /// only its x.
    /// </summary>
    public Vector3 target;

    public Transform lineCastTarget;

    /// <summary>
    /// Once dead, Update, TakeInputSwipe and GotHit all return immediately.
    /// </summary>
    public playercharacterState _state;


    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        // Every enable sets mobile mode, which turns off the keyboard and mouse branch in Update.
        StaticVariables.forMobile = true;
    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    public kicks selectedKick;
    /// <summary>
    /// Cooldown in seconds for the swipe just taken: 0.5 for ordinary attacks, 1 for the up move, 2
    /// for finishing moves.
    /// </summary>
    public float waitTimetoHit;
    // Use this for initialization
    void Start()
    {
        SetColliders(false, false);
        _self = GetComponentInChildren<Animator>();
        // Starting health grows by 20 per power level stored for the current player, e.g. level 2
        // gives 100 + 2 * 20 = 140.
        playerhealthVal = 100 + PlayerPrefs.GetInt("Player_Power" + PlayerPrefs.GetInt("CurrentPlayer")) * 20;

        // Input starts locked: takenSwipe is set with a cooldown ending 3 seconds from now, and
        // After enables hitting after 3 seconds, or 4 when the tutorial runs.
        Invoke("After", 3);

        takenSwipe = true;
        swipeTimeVal = Time.time + 3;
        if (showIntro)
        {
            _self.SetTrigger("ShowIntro");
        }
    }

    void After()
    {
        // When tutoShown is the string "false" the tutorial flow is active and hitting is enabled
        // one second later through AfterSomeTime.
        if (StaticVariables.tutoShown != "false")
        {
            canHit = true;
        }
        else
        {
            Invoke("AfterSomeTime", 1);
        }
        // For players 0 to 6 damage gains 3 per power level plus a flat 3, e.g. power 2 adds (2 +
        // 1) * 3 = 9; other player indices add nothing. After is invoked once from Start, so the
        // bonus is applied once per load.
        if (PlayerPrefs.GetInt("CurrentPlayer") == 0)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power0") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 1)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power1") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 2)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power2") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 3)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power3") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 4)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power4") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 5)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power5") + 1) * 3);
        }
        else if (PlayerPrefs.GetInt("CurrentPlayer") == 6)
        {
            damage = damage + ((PlayerPrefs.GetInt("Player_Power6") + 1) * 3);
        }
    }



    /// <summary>
    /// Stays false until After or AfterSomeTime runs; TakeInputSwipe rejects input while it is
    /// false.
    /// </summary>
    bool canHit;

    void AfterSomeTime()
    {
        canHit = true;
    }

    /// <summary>
    /// Hands and legs each have two collider objects toggled together; every attack enables one
    /// pair and disables the other.
    /// </summary>
    void SetColliders(bool hands, bool legs)
    {
        if (hands)
        {
            handCollider1.SetActive(true);
            handCollider2.SetActive(true);
        }
        else
        {
            handCollider1.SetActive(false);
            handCollider2.SetActive(false);
        }

        if (legs)
        {
            legCollider1.SetActive(true);
            legCollider2.SetActive(true);
        }
        else
        {
            legCollider1.SetActive(false);
            legCollider2.SetActive(false);
        }
    }

    public float playerhealthVal;
    public float tVelocity;
    /// <summary>
    /// Becomes true only in multiplayer when the linecast hits something, and false whenever it
    /// hits nothing; MovePlayer leaves target unchanged while it is true.
    /// </summary>
    bool somethingisThere;
    /// <summary>
    /// Set by the E and R keys to turn a left or right swipe into the raised kick; TakeInputSwipe
    /// clears it only when it runs to the end, so an early return leaves it set.
    /// </summary>
    public bool upAlso;

    public bool showIntro;

    void Update()
    {
        if (_state == playercharacterState.dead)
        {
            return;
        }

        // Time is frozen at 0 while the pause, exit or story panel shows, and otherwise eased
        // toward 1 with a two-second smoothing time; this is also what brings the 0.5 slow motion
        // of finishing moves back to normal.
        if (!GameManager._instance._uiManager.pauseUi.activeInHierarchy && !GameManager._instance._uiManager.exitUi.activeInHierarchy && !GameManager._instance._uiManager.storyUi.activeInHierarchy)
        {
            Time.timeScale = Mathf.SmoothDamp(Time.timeScale, 1, ref tVelocity, 2);
        }
        else
        {
            Time.timeScale = 0;
        }


        // Ends the cooldown started in TakeInputSwipe or Start.
        if (Time.time > swipeTimeVal)
        {
            takenSwipe = false;
        }

        RaycastHit hit;


        // Casts from the player to lineCastTarget; an enemy hit becomes EnemyManager's selected
        // enemy, which finishing moves then knock back. Requires selectedEnemy to be set already,
        // since its gameObject is read before the comparison.
        if (Physics.Linecast(transform.position, lineCastTarget.position, out hit))
        {
            if (hit.transform.tag == "Enemy")
            {
                if (EnemyManager._instance.selectedEnemy.gameObject != hit.transform.gameObject)
                {
                    EnemyManager._instance.selectedEnemy = hit.transform.gameObject.GetComponent<EnemyCharacter>();
                }
            }
            if (StaticVariables.multiPlayerGame)
            {
                somethingisThere = true;
            }
        }
        else
        {
            somethingisThere = false;
        }

        if (!StaticVariables.forMobile && isMineControl)
        {
            // With controls disabled this returns before the movement step too, so the character
            // stops walking toward target until usecontrol is set again.
            if (!GameManager.usecontrol)
            {
                return;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                TakeInputSwipe(swipes.left);
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                TakeInputSwipe(swipes.right);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                TakeInputSwipe(swipes.down);
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                TakeInputSwipe(swipes.up);
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                upAlso = true;
                TakeInputSwipe(swipes.left);
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                upAlso = true;
                TakeInputSwipe(swipes.right);
            }
            // A click on the left half of the screen is a left tap, otherwise a right tap; e.g. at
            // 1920 wide, x below 960 goes left.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    TakeInputSwipe(swipes.tapLeft);
                }
                else
                {
                    TakeInputSwipe(swipes.tapRight);
                }
            }
        }

        // MoveTowards never overshoots, so the character stops exactly on target.
        float moveVal = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target, moveVal);
    }

    void SetControlValue(bool value)
    {
        isMineControl = value;

    }
    public void TakeInputSwipe(swipes swipe)
    {
        // Gates in order: dead or not yet allowed to hit, cooldown running, then tutoShown being
        // "false" while TutorialManager.tutoDone is set.
        if (_state == playercharacterState.dead || !canHit)
        {
            return;
        }

        if (takenSwipe)
        {
            return;
        }

        if (StaticVariables.tutoShown == "false" && TutorialManager.tutoDone)
        {
            return;
        }

        switch (swipe)
        {
            case swipes.down:
                _self.SetTrigger("Crouch");
                break;
            case swipes.left:
                // During the tutorial only the swipe the tutorial currently asks for is accepted
                // and clears its prompt, and a leftUp prompt also needs upAlso; any other swipe
                // returns before attacking, without starting a cooldown.
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.left)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else if (GameManager._instance._tutoManager._direction == direcctionForTuto.leftUp)
                    {
                        if (upAlso)
                        {
                            GameManager._instance._tutoManager.ClearTextAndImage();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                SetColliders(false, true);
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                // Finishing move when the selected enemy has more than 0 and at most damage health
                // and is the only enemy, e.g. health 12 against damage 15; it uses a 2-second
                // cooldown and half-speed time, and puts the camera 4 units above the target with
                // no back distance.
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    MovePlayer(-0.2f);
                    selectedKick = kicks.BackFlipHit;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    if (!EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    print("Here");
                    CameraEffect._instance.yOffset = 4;
                    CameraEffect._instance.distance = 0;
                }
                else
                {
                    // Ordinary kick: a 0.5-second cooldown, a 0.1 step to the left, and a leg
                    // particle spawned at GameManager's leg position.
                    waitTimetoHit = 0.5f;
                    MovePlayer(-0.1f);
                    if (upAlso)
                    {
                        selectedKick = kicks.SpecialLegUp;
                    }
                    else
                    {
                        selectedKick = kicks.LegMiddle3;
                    }
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    Instantiate(GameManager._instance._legLeftParticle, GameManager._instance.particlePosForLeg.transform.position, Quaternion.identity);
                }
                _self.SetTrigger("Hit");
                break;
            case swipes.right:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.right)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else if (GameManager._instance._tutoManager._direction == direcctionForTuto.rightUp)
                    {
                        if (upAlso)
                        {
                            GameManager._instance._tutoManager.ClearTextAndImage();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // Mirror of the left case; the finishing version instead puts the camera at target
                // height, 1 unit back, with rotZVal 180.
                SetColliders(false, true);
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    MovePlayer(0.2f);
                    selectedKick = kicks.BackFlipHit;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    if (EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    print("Here");
                    CameraEffect._instance.yOffset = 0;
                    CameraEffect._instance.distance = 1;
                    CameraEffect._instance.rotZVal = 180;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(0.1f);
                    if (upAlso)
                    {
                        selectedKick = kicks.SpecialLegUp;
                    }
                    else
                    {
                        selectedKick = kicks.LegMiddle3;
                    }
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    Instantiate(GameManager._instance._legRightParticle, GameManager._instance.particlePosForLeg.transform.position, Quaternion.identity);
                }
                _self.SetTrigger("Hit");
                break;
            case swipes.tapLeft:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.tapLeft)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                // Taps enable the hand colliders and use the hand moves; the finishing version is
                // FinishMoveHands with the same slow motion and camera change as the kick
                // finishers.
                SetColliders(true, false);
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    MovePlayer(0.2f);
                    if (!EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    selectedKick = kicks.FinishMoveHands;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    print("Here");
                    CameraEffect._instance.yOffset = 4;
                    CameraEffect._instance.distance = 0;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(-0.1f);
                    selectedKick = kicks.HandSpecialMiddle;
                }
                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            case swipes.tapRight:
                // Unlike the other cases, the rotation here is set before the tutorial check, so a
                // rejected tap still turns the player.
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.tapRight)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                SetColliders(true, false);

                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    Debug.Log(Vector3.Distance(transform.position, EnemyManager._instance.selectedEnemy.transform.position));
                    waitTimetoHit = 2;
                    MovePlayer(-0.2f);
                    if (EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    selectedKick = kicks.FinishMoveHands;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    print("Here");
                    CameraEffect._instance.yOffset = 0;
                    CameraEffect._instance.distance = 1;
                    CameraEffect._instance.rotZVal = 180;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(0.1f);
                    selectedKick = kicks.HandSpecialMiddle;
                }
                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            case swipes.up:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.up)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                SetColliders(false, true);
                // Up has no finishing variant: a 1-second cooldown and a 0.1 step right.
                waitTimetoHit = 1;
                MovePlayer(0.1f);
                selectedKick = kicks.ToCenterPoint;
                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            default:
                break;
        }
        // Starts the cooldown, e.g. an ordinary kick at Time.time 10 blocks input until 10.5; an
        // unmatched swipe reuses the last waitTimetoHit.
        if (!takenSwipe)
        {
            swipeTimeVal = Time.time + waitTimetoHit;
            takenSwipe = true;
        }

        upAlso = false;
        // In multiplayer the local player's accepted swipe goes to every component on this object
        // that has a SendSwipeDetail method.
        if (StaticVariables.multiPlayerGame && isMineControl)
        {
            SendMessage("SendSwipeDetail", swipe);
        }
    }

    public void GotHit(int val)
    {
        if (_state == playercharacterState.dead)
        {
            return;
        }

        // Damage is divided by the current shield with integer division, e.g. 25 with shield 2
        // gives 12; a shield of 0 means full damage.
        int hitVal = 0;
        if (GameManager._instance.currentShield != 0)
        {
            hitVal = val / GameManager._instance.currentShield;
        }
        else
        {
            hitVal = val;
        }

        playerhealthVal = playerhealthVal - hitVal;
        // The bar uses a 100 scale, e.g. 70 health fills 0.7.
        GameManager._instance._uiManager.playerHealth.fillAmount = playerhealthVal / 100f;
        print(playerhealthVal + "playerhealthVal");
        // At 15 or below, the continue-by-video offer opens instead of the hit reaction; at 0 or
        // below the player dies.
        if (playerhealthVal <= 15 && playerhealthVal > 0)
        {
            GameManager._instance.Levelfaildvideo();
        }
        else if (playerhealthVal <= 0)
        {
            Dead();
            GameManager._instance.OnLevelFail();
        }
        else
        {
            _self.SetTrigger("React");
        }
    }

    void MovePlayer(float val)
    {
        if (!somethingisThere)
        {
            target.x = target.x + val;
        }
    }

    /// <summary>
    /// Plays the death sound on the camera source, then marks the state so per-frame logic, input
    /// and further hits stop.
    /// </summary>
    public void Dead()
    {
        AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.heroDie);
        _state = playercharacterState.dead;

        _self.SetTrigger("Dead");
    }

    public void GotHitMultiPlayer(bool fromServer)
    {
        UIManagerMultiPlayer._instance.SetHealth(fromServer);
    }

    public void OnPunch()
    {
        // In single player each punch raises the camera distance value by 0.5, which CameraEffect
        // eases back to 0.
        if (!StaticVariables.multiPlayerGame)
        {
            CameraEffect._instance.camDistanceVal = CameraEffect._instance.camDistanceVal + 0.5f;
        }
    }

    public void StopCollider()
    {
        GetComponent<CharacterController>().enabled = false;
    }

    public void StartCollider()
    {
        GetComponent<CharacterController>().enabled = true;
    }
}
