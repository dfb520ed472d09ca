/*
 * Controls the fighting player of this level. It rises on its own, moves on the arrow keys, jumps
 * on Space when grounded, and burns down a fuel value that is shown as the width of a UI bar.
 * Touch3 buttons set attack flags that Update consumes once each: it shows hit objects, plays a
 * Spine attack and an optional sound, and starts coroutines that undo those changes after 0.9
 * seconds. A repeating coroutine shows the dual-strike power button again every 10 seconds, and
 * the static skeleton lets the static hit methods play animations without an instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Controls3 : MonoBehaviour
{
    public Rigidbody2D rb;
    public float movespeed;
    public float movespeedstop;
    public float jumpheight;
    public Vector3 userDirection = Vector3.up;
    public bool moveright;
    public bool moveleft;
    public bool playerdown;
    public bool playerDownBol;
    public bool Attack1bool;
    public bool Attack1boo2;
    public bool Attack3bool;
    public bool BlockBool;
    public bool DuckBool;
    public int crystals;
    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;
    private bool onGround;
    private Animator anim;
    public static float move;
    public ParticleRenderer rain;
    public Vector3 respawnPosition;
    bool sliding;
    public bool knockFromRight;
    public float knockbackForce;
    public float knockbackLength;
    private float knockbackCounter;
   
    
    public GameObject howtoPageLoad;
    /// <summary>
    /// Fuel, static and shared. Start sets it to 500, and Update takes 0.1 per frame, not per
    /// second.
    /// </summary>
    public static float yakit;
    public Image yakıtresmi;
    public GameObject playerhit;
    public GameObject Enmmyhit;
    public GameObject playerhitR;
    public GameObject playerhitL;
    public GameObject powerHit;
    public GameObject playerhit2;
    public bool jump;
    public GameObject dualstrikePower;
    public GameObject actionbtn1;
    public GameObject actionbtn2;

    /// <summary>
    /// Each instance's Start overwrites this, and PlayerHitBahji and bajiPlayerEndCr need it set
    /// before they run.
    /// </summary>
    public static SkeletonAnimation skeletonAnimation;
    bool _playanimRight;
    bool _playanimLeft;
    public LevelManager3 theLevelManager;


    

    void Start()
    {
        dualstrikePower.SetActive(false);
        StartCoroutine(dualstrikePowerTime());
        playerhitR.SetActive(false);
        playerhitL.SetActive(false);
        powerHit.SetActive(false);
        rb = GetComponent<Rigidbody2D>();

        skeletonAnimation = GetComponent<SkeletonAnimation>();
        theLevelManager = FindObjectOfType<LevelManager3>();
        howtoPageLoad.SetActive(false);

        skeletonAnimation.state.SetAnimation(0, "ideal 1", true);
        yakit = 500;
    }

    IEnumerator dualstrikePowerTime()
    {
        // Loops for the object's lifetime on a fixed 10-second cycle that is not counted from use.
        // For example, if the power attack hides the button at 13 s, it shows again at 20 s.
        // WaitForSeconds uses scaled time, so the cycle halts while timeScale is 0.
        while (true)
        {
            yield return new WaitForSeconds(10);
            dualstrikePower.SetActive(true);
        }
    }


    void FixedUpdate()
    {
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);

    }

    // Update is called once per frame
    void Update()
    {
        // Bar colour and width follow the fuel: at 500 the bar is 500 wide and yellow, and it
        // turns red at 50 or below. At 60 frames per second, the drop from 500 to 50 takes 4500
        // frames, about 75 s.
        if (yakit > 50)
        {
            yakıtresmi.color = Color.yellow;
        }
        else
        {
            yakıtresmi.color = Color.red;
        }
        yakıtresmi.rectTransform.sizeDelta = new Vector2(yakit, 20.9f);
        yakit -= 0.1f;
        // Knockback overrides the velocity every frame until the timer passes 0. It pushes at
        // (-knockbackForce, 2) when localScale.x is positive and at (knockbackForce, 2) otherwise.
        if (knockbackCounter > 0)
        {
            knockbackCounter -= Time.deltaTime;
            if (transform.localScale.x > 0)
            {

                rb.velocity = new Vector3(-knockbackForce, 2f, 0f);
            }
            else
            {
                rb.velocity = new Vector3(knockbackForce, 2f, 0f);
            }

        }


        transform.Translate(Vector3.up * movespeed * Time.deltaTime);

        rain.sortingLayerName = "olay";
        rain.sortingOrder = 10;

        if (Input.GetKey(KeyCode.LeftArrow) == true)
        {
            transform.Translate(Vector3.left * movespeed * Time.deltaTime);

        }

        if (Input.GetKey(KeyCode.RightArrow) == true)
        {
            transform.Translate(Vector3.right * movespeed * Time.deltaTime);

        }

        if (Input.GetKey(KeyCode.Space) == true && onGround == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);

        }



        // Each attack flag is handled once and reset at the end of its block. The three blocks run
        // in order, so if several flags are set in one frame, the last SetAnimation wins; Attack1
        // together with Attack3 shows 'power attack'.
        if (Attack1bool == true)
        {
            StartCoroutine(Example1());
            StartCoroutine(actionbtn1fun());
            // Hidden now, and shown again by actionbtn1fun after 0.9 s, the same delay Example1
            // uses to swap playerhitR back to playerhit2.
            actionbtn1.SetActive(false);

            // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays unless
            // SoundBoolean has been saved as something other than 0.
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
           
            playerhitR.SetActive(true);
            playerhit2.SetActive(false);
            skeletonAnimation.state.SetAnimation(0, "left attack", false);
            skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);
            Attack1bool = false;
        }
        if (Attack1boo2 == true)
        {
            StartCoroutine(Example2());
            StartCoroutine(actionbtn2fun());
            actionbtn2.SetActive(false);
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            playerhitL.SetActive(true);
            playerhit2.SetActive(false);
            skeletonAnimation.state.SetAnimation(0, "right attack", false);
            skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);
            Attack1boo2 = false;
        }
        
        // Shows both side hit objects and hides the power button until the next 10-second tick;
        // Example3 restores playerhit2 after 0.9 s.
        if (Attack3bool == true)
        {
            StartCoroutine(Example3());

            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }

            playerhitL.SetActive(true);
            playerhitR.SetActive(true);
            playerhit2.SetActive(false);
            dualstrikePower.SetActive(false);
            skeletonAnimation.state.SetAnimation(0, "power attack", false);
            skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);
            Attack3bool = false;

        }

    }
    IEnumerator actionbtn1fun()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.9f);
       actionbtn1.SetActive(true);
        Debug.Log("dhshshshshshuck");
        print(Time.time);
    }
    IEnumerator actionbtn2fun()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.9f);
        actionbtn2.SetActive(true);
        Debug.Log("dhshshshshshuck");
        print(Time.time);
    }

    /// <summary>
    /// Example1 to Example3 each wait 0.9 s of scaled time, then hide the hit objects their attack
    /// showed and show playerhit2 again.
    /// </summary>
    IEnumerator Example1()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.9f);
        Debug.Log("dhshshshshshuck");
            playerhitR.SetActive(false);
        playerhit2.SetActive(true);
        print(Time.time);
    }
    IEnumerator Example2()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.9f);
        playerhitL.SetActive(false);
        playerhit2.SetActive(true);
        Debug.Log("dhshshshshshuck");
        print(Time.time);
    }

    IEnumerator Example3()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.9f);
        playerhitL.SetActive(false);
        playerhitR.SetActive(false);
        playerhit2.SetActive(true);
        Debug.Log("dhshshshshshuck");
        print(Time.time);
    }


    public void knockbackPlayer()
    {
        knockbackCounter = knockbackLength;
    }







    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.CompareTag("Enemy"))
        {
            Debug.Log("Tests");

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
    /// Plays 'hit' once and queues the 'ideal 1' loop behind it; bajiPlayerEndCr does the same with
    /// 'hit2'.
    /// </summary>
    public static void PlayerHitBahji()
    {
        skeletonAnimation.state.SetAnimation(0, "hit", false);
        skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);
      
    }
    public static void bajiPlayerEndCr()
    {
        skeletonAnimation.state.SetAnimation(0, "hit2", false);
        skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);

    }
    
    public void howtoPageFun()
    {
        howtoPageLoad.SetActive(true);
        // A timeScale of 0 stops every deltaTime-based move and the WaitForSeconds coroutines, but
        // Update still runs, so the per-frame fuel drain continues.
        Time.timeScale = 0;
    }

    public void howtoPausePlay()
    {
        Time.timeScale = 1;
        howtoPageLoad.SetActive(false);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Landing on a Ground-tagged object while the last ground test was true queues the idle
        // loop behind the current animation.
        if (col.gameObject.tag == "Ground" && onGround)
        {
            Debug.Log("nesx");
            skeletonAnimation.state.AddAnimation(0, "ideal 1", true, 0f);

        }
    }

}
