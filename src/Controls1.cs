/*
 * Moves a player that rises on its own every frame, is shifted sideways by the arrow keys or by
 * movement flags that Touch1 sets, and jumps on Space while grounded. FixedUpdate refreshes the
 * ground test, and the jump check in Update reads it. Update also switches the Spine skeleton
 * between 'crawl' and the directional crawls as the flags change. Trigger contacts play a hit,
 * respawn through the level manager or record a checkpoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine;
using Spine.Unity;

public class Controls1 : MonoBehaviour
{
    public Rigidbody2D rb;
    public float movespeed;
    public float movespeedstop;
    public float jumpheight;
    public Vector3 userDirection = Vector3.up;
    public bool moveright;
    public bool moveleft;
    public bool stopplayer;
    public int crystals;
    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;
    private bool onGround;
    private Animator anim;
    public static float move;
    public ParticleRenderer rain;
    public Vector3 respawnPosition;
    public bool knockFromRight;
    public float knockbackForce;
    public float knockbackLength;
    private float knockbackCounter;
   
    public GameObject howtoPageLoad;

    /// <summary>
    /// Static and shared by all instances, so each Start overwrites it. The static PlayerHit1 and
    /// PlayerEndCr use this field, so a Start must have run before they are called.
    /// </summary>
    public static SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// These mark that a directional crawl is already playing, so SetAnimation runs once per press
    /// instead of restarting the loop every frame.
    /// </summary>
    bool _playanimRight;
    bool _playanimLeft;
    public LevelManager1 theLevelManager;



    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.SetAnimation(0, "crawl", true);
        theLevelManager = FindObjectOfType<LevelManager1>();
        howtoPageLoad.SetActive(false);

    }

    void FixedUpdate()
    {
        // OverlapCircle returns a collider or null, so onGround is true when any collider on
        // whatIsGround overlaps the circle.
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs whatever the input: with movespeed 2, the player rises 2 units per second of scaled
        // time.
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
            // Keeps the horizontal velocity and replaces the vertical velocity with jumpheight.
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);

        }

        // Touch1 buttons set and clear these flags.
        if (moveright == true)
        {
            transform.Translate(Vector3.right * movespeed * Time.deltaTime);
            Debug.Log("duck");

            if (_playanimRight == false)
            {
                skeletonAnimation.state.SetAnimation(0, "right crawl", true);
                _playanimRight = true;
            }
           
        }
        else
        {
            moveright = false;
            if (_playanimRight == true)
            {

                // Queued rather than set, so 'crawl' follows the current entry on track 0 instead
                // of cutting it off.
                skeletonAnimation.state.AddAnimation(0, "crawl", true, 0f);
                _playanimRight = false;
            }
        
        }
        if (moveleft == true)
        {
            transform.Translate(Vector3.left * movespeed * Time.deltaTime);

            if (_playanimLeft == false)
            {
                Debug.Log("duck");
                skeletonAnimation.state.SetAnimation(0, "left crawl", true);
                _playanimLeft = true;
            }

        }
        else
        {
            moveleft = false;
            if (_playanimLeft == true)
            {
                skeletonAnimation.state.AddAnimation(0, "crawl", true, 0f);
                _playanimLeft = false;
            }
        }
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
            // Plays 'hit' once and then returns to the looping crawl.
            skeletonAnimation.state.SetAnimation(0, "hit", false);
            skeletonAnimation.state.AddAnimation(0, "crawl", true, 0f);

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
    public static void PlayerHit1()
    {
        skeletonAnimation.state.SetAnimation(0, "hit", false);
        skeletonAnimation.state.AddAnimation(0, "crawl", true, 0f);
    }
    public static void PlayerEndCr()
    {
        skeletonAnimation.state.SetAnimation(0, "dead", false);

    }


    public void howtoPageFun()
    {
        // With timeScale 0, Time.deltaTime is 0, so no Translate in Update moves anything until
        // howtoPausePlay sets the scale back to 1.
        howtoPageLoad.SetActive(true);
        Time.timeScale = 0;
    }

    public void howtoPausePlay()
    {
        Time.timeScale = 1;
        howtoPageLoad.SetActive(false);
    }


}
