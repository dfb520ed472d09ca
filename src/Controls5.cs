/*
 * Drives the player. Update turns the movement, jump and attack flags set by Touch5, plus the
 * arrow and space keys, into motion, facing and Spine animations. FixedUpdate refreshes the ground
 * check and, once isDead is set, hides the go objects and stops physics. skeletonAnimation and
 * isDead are static so PlayerHit1 and PlayerEndCr can be called without a reference, but only
 * after Start has stored the component. The pause handlers set Time.timeScale, which also freezes
 * the coroutines that clear the attack and jump flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class Controls5 : MonoBehaviour
{
    public Rigidbody2D rb;
    public float movespeed;
    public float movespeedstop;
    public float attack;
    public float jumpheight;
    public bool moveright;
    public bool moveleft;
    public bool jump;
    public bool Attack1bool;
    public bool stopplayer;
    public int crystals;
    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;
    public bool onGround;
    Animator anim;
    static public float move;
    public Vector3 userDirection = Vector3.up;
    public ParticleRenderer rain;
    public Vector3 respawnPosition;
    public bool knockFromRight;
    public float knockbackForce;
    public float knockbackLength;
    private float knockbackCounter;
    public GameObject howtoPageLoad;
    public GameObject playBtn1, PausePage, playPauseBtn1;
    public GameObject howtopage;
    public GameObject playerhit;
    public GameObject Enmmyhit;
    /// <summary>
    /// Static, so its value survives a scene reload; Start clears it for that reason.
    /// </summary>
    static public bool isDead;
    public GameObject[] go;
    /// <summary>
    /// Holds the component of whichever Controls5 last ran Start; the static methods depend on it
    /// being assigned.
    /// </summary>
    static public SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// Latches that make each animation start once instead of being restarted every frame.
    /// </summary>
    bool _playanimRight, _playanimLeft, _playanimidle, _playAnimAttack;
    public LevelManager4 theLevelManager;
    public Button attackBtn;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.simulated = true;
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.SetAnimation(0, "Vil patta stand", true);
        _playanimidle = true;
        theLevelManager = FindObjectOfType<LevelManager4>();
        howtoPageLoad.SetActive(false);
        _playAnimAttack = false;
        isDead = false;
    }
    void FixedUpdate()
    {
        // True when any collider on the whatIsGround layers lies within groundCheckRadius of the
        // groundCheck point.
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);

        if (isDead == false)
        {
            // While alive, the go objects are forced active on each physics step. After death they
            // are hidden and the movement flags cleared, and turning off rb.simulated freezes the
            // body in place.
            for (int i = 0; i < go.Length; i++)
            {
                go[i].SetActive(true);
            }
        }
        else if (isDead == true)
        {
            for (int i = 0; i < go.Length; i++)
            {
                go[i].SetActive(false);
            }
            moveright = moveleft = false;
            rb.simulated = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Attack1bool stays set until Attack1fun clears it 0.2 s later, so this block runs for
        // several frames and starts another pair of coroutines on each one. The first Attack1fun
        // to finish ends the attack.
        if (Attack1bool == true)
        {
            // playerhit is shown and Enmmyhit hidden until Example1 swaps them back 0.5 s later.
            playerhit.SetActive(true);
            Enmmyhit.SetActive(false);
            StartCoroutine(Example1());
            StartCoroutine(Attack1fun());
            // The attack animation plays only once per attack and only on the ground; otherwise
            // idle is just queued after the current animation.
            if (onGround && !_playAnimAttack)
            {
                _playAnimAttack = true;
                skeletonAnimation.state.SetAnimation(0, "Vil patta attack", false);
                skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
            }
            else
            {
                skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
            }
            _playanimidle = false;
            moveleft = false;
            moveright = false;
            // Stays hidden while the attack lasts; the else branch shows it again only while the
            // player is alive.
            attackBtn.gameObject.SetActive(false);
        }

        else
        {
            if (isDead == false)
            {
                attackBtn.gameObject.SetActive(true);
            }

        }
        // Re-applied every frame to keep the rain drawn on the olay sorting layer at order 10.
        rain.sortingLayerName = "olay";
        rain.sortingOrder = 10;
        // Keyboard movement is scaled by Time.deltaTime, so speed is in units per second and stops
        // while Time.timeScale is 0.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(Vector3.left * movespeed * Time.deltaTime);

        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(Vector3.right * movespeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.Space) && onGround == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);
        }
        // jump stays true until DisableJump clears it 0.5 s later, so the velocity is reapplied on
        // each grounded frame in that window. Once airborne, the ground check fails.
        if (jump == true && onGround == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);
            skeletonAnimation.state.SetAnimation(0, "Vil patta jump2", false);
            skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
            _playanimidle = false;
            StartCoroutine(leftrightFun());
            StartCoroutine(DisableJump());
        }
        // Returns to looping idle only when grounded with no input flag set; _playanimidle stops
        // it restarting every frame.
        if (onGround == true && Attack1bool == false && jump == false && moveleft == false && moveright == false && _playanimidle == false)
        {
            skeletonAnimation.state.SetAnimation(0, "Vil patta stand", true);
            _playanimidle = true;
        }
        if (moveright == true)
        {
            transform.Translate(Vector3.right * movespeed * Time.deltaTime);
            Debug.Log("right");
            // The run animation starts once and only on the ground. Until then FlipR runs every
            // frame, which does no harm because it sets an absolute scale.
            if (_playanimRight == false)
            {
                if (onGround == true)
                {
                    skeletonAnimation.state.SetAnimation(0, "Vil patta run", true);
                    _playanimRight = true;
                }
                FlipR();
            }

        }
        else
        {
            moveright = false;
            // On release, idle is queued after the run loop and the latch is cleared so the next
            // press restarts the run animation.
            if (_playanimRight == true)
            {
                skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
                _playanimRight = false;
            }
        }
        if (moveleft == true)
        {
            transform.Translate(Vector3.left * movespeed * Time.deltaTime);
            if (_playanimLeft == false)
            {
                if (onGround == true)
                {
                    skeletonAnimation.state.SetAnimation(0, "Vil patta run", true);
                    _playanimLeft = true;
                }
                FlipL();
            }

        }

        else
        {
            moveleft = false;
            if (_playanimLeft == true)
            {
                skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
                _playanimLeft = false;
            }
        }

    }
    IEnumerator DisableJump()
    {
        // Also clears the run latches so the run animation can start again after landing if a
        // direction is still held.
        yield return new WaitForSeconds(.5f);
        jump = false;
        _playanimRight = false;
        _playanimLeft = false;
    }
    IEnumerator leftrightFun()
    {
        print(Time.time);
        yield return new WaitForSeconds(.5f);
    }

    public void FlipR()
    {
        Vector3 newScale = transform.localScale;
        // Moving right uses a negative x scale: 2 becomes -2 here, and FlipL turns it back to 2,
        // whatever the previous sign.
        newScale.x = Mathf.Abs(newScale.x) * -1;
        transform.localScale = newScale;
    }
    public void FlipL()
    {
        Vector3 newScale = transform.localScale;
        newScale.x = Mathf.Abs(newScale.x);
        transform.localScale = newScale;

    }
    public void knockbackPlayer()
    {
        knockbackCounter = knockbackLength;
    }
    IEnumerator Attack1fun()
    {
        yield return new WaitForSeconds(.2f);
        Attack1bool = false;
        _playAnimAttack = false;
    }
    IEnumerator Example1()
    {
        yield return new WaitForSeconds(.5f);
        Enmmyhit.SetActive(true);
        playerhit.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D colInfo)//unity collision
    {
        // Touching an Enemy trigger only plays the hit animation; isDead is not set here.
        if (colInfo.CompareTag("Enemy"))
        {
            Debug.Log("Tests");
            skeletonAnimation.state.SetAnimation(0, "Vil patta hit", false);
        }
        // KillPlane hands the respawn to LevelManager4; Checkpoint only records its position in
        // respawnPosition.
        if (colInfo.tag == "KillPlane")
        {
            theLevelManager.Respawn();
        }
        if (colInfo.tag == "Checkpoint")
        {
            respawnPosition = colInfo.transform.position;
        }
    }
    static public void PlayerHit1()
    {
        skeletonAnimation.state.SetAnimation(0, "Vil patta hit", false);
        skeletonAnimation.state.AddAnimation(0, "Vil patta stand", true, 0);
        isDead = true;
    }
    static public void PlayerEndCr()
    {
        skeletonAnimation.state.SetAnimation(0, "Vil patta hit", false);
        isDead = true;
    }
    public void GamePauseStop()
    {
        AdMobExample.RequestBanner();
        // A timeScale of 0 halts FixedUpdate and the WaitForSeconds coroutines, while Update and
        // the UI buttons keep running.
        Time.timeScale = 0f;
        PausePage.SetActive(true);
        playBtn1.SetActive(true);
        playPauseBtn1.SetActive(false);
    }
    public void GamePauseHome()
    {
        AdMobExample.RemoveBanner();
        // Time.timeScale is global and persists across scene loads, so it is restored to 1 before
        // leaving.
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }
    public void GamePausePlay()
    {

        AdMobExample.RemoveBanner();
        Time.timeScale = 1f;
        PausePage.SetActive(false);
        playBtn1.SetActive(false);
        playPauseBtn1.SetActive(true);

    }
    public void GamePauseRestart()
    {
        AdMobExample.RemoveBanner();
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void howtoPageFun()//how to play
    {
        if (howtopage != null)
        {
            howtopage.SetActive(true);

        }
        // Pauses time even when howtopage is null; howtoPausePlay restores it.
        Time.timeScale = 0f;
    }
    public void howtoPausePlay()//how to play
	{
		Time.timeScale = 1f;
        if (howtopage != null)
        {
            howtopage.SetActive(false);
        }

	}
}
