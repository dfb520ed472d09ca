/*
 * Runs the 2D player: FixedUpdate sets horizontal speed from the static run factor, the arrow keys
 * and a knockback countdown, then refreshes onGround, which Update reads on the next frame. Update
 * draws the yakit bar and acts on the public flags jump, Attack1bool, Attack1boo2 and BlockBool,
 * clearing each after one use; DuckBool is read as held. Coroutines undo attack hitboxes and
 * re-show buttons after fixed delays. The static skeletonAnimation is set in Start, and the static
 * PlayerHit relies on that. The pause and help methods switch Time.timeScale and the panels
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Controls : MonoBehaviour
{
    /// <summary>
    /// Looping animation name queued after every one-shot animation, so the player returns to it.
    /// </summary>
    private string gameState = "Raje Run";
    private string gameStateDown = "Raje Duck";
    public Rigidbody2D rb;
    public float movespeed;
    public float jumpheight;
    public bool moveright;
    public bool moveleft;
    public bool playerdown;
    public bool playerDownBol;
    public bool Attack1bool;
    public bool Attack1boo2;
    public bool BlockBool;
    public bool DuckBool;
    public bool CamaraShek;
    public GameObject v1;

    public LevelManager theLevelManager;
    public float knockbackCount;
    public bool knockFromRight;
    public float knockbackForce;
    public float knockbackLength;
    /// <summary>
    /// Seconds of knockback left; knockbackPlayer sets it and FixedUpdate counts it down.
    /// </summary>
    float knockbackCounter;
    public Vector3 respawnPosition;
    public bool jump = false;

    public int crystals;

    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;
    public bool onGround;
    private Animator anim;
    /// <summary>
    /// Static run factor shared by every Controls; setMove sets it to 1, so the base speed is
    /// movespeed.
    /// </summary>
    public static float move;
    private bool sliding = false;
    /// <summary>
    /// Static bar value; Start resets it to 265 and each enemy trigger takes 0.1 off it.
    /// </summary>
    public static float yakit;

    public Image yakıtresmi;

    /// <summary>
    /// True while the duck state is active, so entering and leaving ducking each happen once per
    /// hold.
    /// </summary>
    bool _playanim;

    //pause
    public GameObject playPauseBtn1;
    public GameObject playBtn1;
    public GameObject PausePage;
    public GameObject howto;
    public GameObject howtopage;

    public static Spine.Unity.SkeletonAnimation skeletonAnimation;

    public TrailRenderer trail;
    public ParticleRenderer rain;
    public GameObject playerhit;
    public GameObject Enmmyhit;
    public GameObject playerhit2;

    //text 
    public int bulletcountstag;
    public GameObject bulletButton ;
    public GameObject hitoverPlayer;
	public GameObject attack_btn1;
	public GameObject attack_btn2;
	public GameObject jump_btn;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    void Start()
    {
		// BulletController.bulletCount is static, so a count spent in an earlier scene can hide
		// the button from the start.
		if (BulletController.bulletCount<=0) {
			bulletButton.SetActive (false);
		}
        theLevelManager = FindObjectOfType<LevelManager>();
        trail.sortingLayerName = "Character";
        trail.sortingOrder = 5;
        rain.sortingLayerName = "olay";
        rain.sortingOrder = 10;
        rb = GetComponent<Rigidbody2D>();
        skeletonAnimation = GetComponent<Spine.Unity.SkeletonAnimation>();
        setMove();
        // Also the bar's pixel width, since Update copies yakit into sizeDelta.x.
        yakit = 265;
        playPauseBtn1.SetActive(true);
        PausePage.SetActive(false);
        playBtn1.SetActive(false);
        playPauseBtn1.SetActive(true);
        if (howtopage != null)
        {
            howtopage.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        // Sets the run speed every physics step first; the arrow keys' speed and the knockback
        // speed below then stand over it.
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * movespeed, GetComponent<Rigidbody2D>().velocity.y);
        // Overrides the run speed while held; if both arrows are held, right wins because it is
        // checked last.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            rb.velocity = new Vector2(-movespeed, rb.velocity.y);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            rb.velocity = new Vector2(movespeed, rb.velocity.y);
        }

        // Knockback overrides all speeds above and pushes opposite the facing given by the
        // localScale.x sign, with an upward speed of 2; for example, knockbackLength 0.5 gives
        // about half a second of push.
        if (knockbackCounter > 0)
        {
            knockbackCounter -= Time.deltaTime;
            if (transform.localScale.x > 0)
            {
                rb.velocity = new Vector3(-knockbackForce, 2, 0f);
            }
            else
            {
                rb.velocity = new Vector3(knockbackForce, 2, 0f);
            }
        }
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);

   
    }

    public void setMove()
    {
        move = 1;
    }

    void Update()
    {
         // At 265 the bar is green; at 0.1 per enemy trigger, 2150 triggers bring it to 50, where
         // it turns red.
         if (yakit > 50) {
            yakıtresmi.color = Color.green;
        } else {
            yakıtresmi.color = Color.red;
        }
        yakıtresmi.rectTransform.sizeDelta = new Vector2(yakit, 30.9f);
        // GetKey is true every frame the key is held, so jump speed is reapplied while still
        // grounded.
        if (Input.GetKey (KeyCode.Space) && onGround) {
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);
        }

        // mobile
        if (jump == true)
        {
            // player jump
            if (onGround)
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpheight);

                skeletonAnimation.state.SetAnimation(0, "Raje Jump2", false);

            }
            StartCoroutine(Jumpingfun());
			jump_btn.SetActive (false);
            jump = false;
        }

        // Swaps Enmmyhit for playerhit until Example1 swaps them back after 0.6 s. Sound plays
        // when SoundBoolean is 0, which is also what GetInt returns when the key is absent.
        if (Attack1bool == true)
        {
            playerhit.SetActive(true);
            Enmmyhit.SetActive(false);

            StartCoroutine(Example1());
			attack_btn1.SetActive (false);
			StartCoroutine (Attack1fun ());
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            if (onGround)
            {
                skeletonAnimation.state.SetAnimation(0, "Raje Attack 1", false);
                // Queued with no delay after the one-shot animation, so the loop resumes when the
                // attack ends.
                skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);
				
            }

            Attack1bool = false;
        }
        if (Attack1boo2 == true)
        {
			// The count drops before the hitbox swap, and the button hides once it reaches 0.
			BulletController.bulletCount--;
			if (BulletController.bulletCount<=0) {
				bulletButton.SetActive (false);
			}
			StartCoroutine (Attack2fun ());
            playerhit2.SetActive(true);
            Enmmyhit.SetActive(false);


            // Restores Enmmyhit and hides playerhit2 after 1.8 s, three times longer than the
            // first attack.
            StartCoroutine(Example2());

            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            if (onGround)
            {
                skeletonAnimation.state.SetAnimation(0, "Raje Attack2", false);
                skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);
            }

            Attack1boo2 = false;
        }

        if (BlockBool == true)
        {
            if (onGround)
            {
                skeletonAnimation.state.SetAnimation(0, "Raje Block", false);
                skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);
            }

            BlockBool = false;
        }

        // While held, the first frame starts the duck loop (only if grounded) and hides Enmmyhit
        // and hitoverPlayer; the first frame after release queues the run loop and shows both
        // again.
        if (DuckBool == true)
        {
            Debug.Log("duck");
            if (_playanim == false)
            {
                if (onGround)
                {
                    skeletonAnimation.state.SetAnimation(0, gameStateDown, true);
                }
                _playanim = true;

                Enmmyhit.SetActive(false);
                hitoverPlayer.SetActive (false);
            }

        }
        else
        {
            DuckBool = false;
            if (_playanim == true)
            {
                skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);
                _playanim = false;

                Enmmyhit.SetActive(true);
                hitoverPlayer.SetActive (true);

            }
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the button stays hidden.
    /// </summary>
    IEnumerator Jumpingfun()
    {

        print(Time.time);
        yield return new WaitForSeconds(0.6f);
        Debug.Log("dhshshshshshuck");
		jump_btn.SetActive(true);


    }		
	IEnumerator Attack1fun()
	{
		
		print(Time.time);
		yield return new WaitForSeconds(0.6f);
		Debug.Log("dhshshshshshuck");
		attack_btn1.SetActive(true);

	}
		IEnumerator Attack2fun()
		{

			print(Time.time);
			yield return new WaitForSeconds(0.6f);


		}
    IEnumerator	Example1 () {
        print(Time.time);
        yield return new WaitForSeconds(0.6f);
        Debug.Log("dhshshshshshuck");
        Enmmyhit.SetActive(true);
        playerhit.SetActive(false);

        print(Time.time);

    }

    IEnumerator Example2()
    {
        print(Time.time);
        yield return new WaitForSeconds(1.8f);
        Debug.Log("dhshshshshshuck");
        Enmmyhit.SetActive(true);
        playerhit2.SetActive(false);

        print(Time.time);

    }



    /// <summary>
    /// The KillPlane and Checkpoint checks are separate ifs, so they run whatever the enemy branch
    /// did.
    /// </summary>
    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.CompareTag("Enemy"))
        {
            // Shakes at most once until CamaraShek is set true again.
            if (CamaraShek)
            {
                Camera.main.GetComponent<CameraShake>().Shake();
            }
            CamaraShek = false;
            if (onGround)
            {
                skeletonAnimation.state.SetAnimation(0, "Raje Hit", false);
                skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);
            }
            else
            {
                skeletonAnimation.state.SetAnimation(0, gameState, true);
            }

            yakit = yakit - 0.1f;
        }
        else if (colInfo.gameObject.tag == "PlayerEnmmyhit")
        {
            Debug.Log("enmyysssss");
            skeletonAnimation.state.SetAnimation(0, "Raje Hit", false);
            skeletonAnimation.state.AddAnimation(0, gameState, true, 0f);

        }
        if (colInfo.tag == "KillPlane")
        {
            theLevelManager.Respawn();
        }

        if (colInfo.tag == "Checkpoint")
        {
            respawnPosition = colInfo.transform.position;
        }
    }

    /// <summary>
    /// Static, so any script can call it; it loops "Raje Run" directly rather than gameState.
    /// </summary>
    public static void PlayerHit() {
        skeletonAnimation.state.SetAnimation(0, "Raje Hit", false);
        skeletonAnimation.state.AddAnimation(0, "Raje Run", true, 0f);
    }

    public void knockbackPlayer()
    {

        knockbackCounter = knockbackLength;
    }

    /// <summary>
    /// Resets to the run loop only when the ground check already reports ground, which is also what
    /// clears sliding.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            Debug.Log("nesx");
            if (onGround)
            {
                sliding = false;
                skeletonAnimation.state.SetAnimation(0, gameState, true);
            }
        }
    }

    /// <summary>
    /// With timeScale 0, FixedUpdate and the WaitForSeconds coroutines stop, but Update still runs.
    /// </summary>
    public void GamePauseStop()
    {
        AdMobExample.RequestBanner();	
        Time.timeScale = 0;
        PausePage.SetActive(true);
        playBtn1.SetActive(true);
        playPauseBtn1.SetActive(false);
    }

    /// <summary>
    /// timeScale carries across scene loads, so it is set back to 1 before loading.
    /// </summary>
    public void GamePauseHome()
    {
		AdMobExample.RemoveBanner();
        Time.timeScale = 1;
        Application.LoadLevel("World");
    }

    public void GamePausePlay()
    {
		AdMobExample.RemoveBanner();
        Time.timeScale = 1;
        PausePage.SetActive(false);
        playBtn1.SetActive(false);
        playPauseBtn1.SetActive(true);
    }

    public void GamePauseRestart()
    {
		AdMobExample.RemoveBanner();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Freezes time even when there is no help page to show; howtoPausePlay undoes it.
    /// </summary>
    public void howtoPageFun()
    {
        if (howtopage != null)
        {
            howtopage.SetActive(true);
        }
        Time.timeScale = 0;

    }

    public void howtoPausePlay()
    {
        Time.timeScale = 1;
        if (howtopage != null)
        {
            howtopage.SetActive(false);
        }
    }
}
