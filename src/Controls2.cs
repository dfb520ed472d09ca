/*
 * Moves the climbing player of this level. It rises on its own each frame, shifts sideways from
 * the arrow keys or from flags that Touch2 sets, and jumps on Space when the ground test from
 * FixedUpdate passes. A knockback timer, started by knockbackPlayer, overrides the rigidbody
 * velocity for a while. Update swaps the Spine skeleton between the looping 'tana climb' and 'tana
 * jump' as the flags change, and static methods play one-off hit, fall and win animations that
 * return to the climb loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine;
using Spine.Unity;

public class Controls2 : MonoBehaviour
{
    public Rigidbody2D rb;
    public float movespeed;
    public float movespeedstop;
    public float jumpheight;
    public Vector3 userDirection = Vector3.up;
    public bool moverightTanji;
    public bool moveleftTanaji;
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
    bool sliding;
    public bool knockFromRight;
    public float knockbackForce;
    public float knockbackLength;
    private float knockbackCounter;
   
    
    public GameObject howtoPageLoad;

    /// <summary>
    /// Static so the static Tanagi methods can use it; each instance's Start overwrites it.
    /// </summary>
    public static SkeletonAnimation skeletonAnimation;
    bool _playanimRight;
    bool _playanimLeft;
    public LevelManager2 theLevelManager;




    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.SetAnimation(0, "tana climb", true);
        theLevelManager = FindObjectOfType<LevelManager2>();
        howtoPageLoad.SetActive(false);
      


    }

    void FixedUpdate()
    {
        // True when any collider on whatIsGround overlaps the circle. The jump check and
        // OnCollisionEnter2D both read it.
        onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
      
    }

    // Update is called once per frame
    void Update()
    {
        // While the timer runs, the velocity is reset every frame and pushes away from the facing:
        // with localScale.x positive it becomes (-knockbackForce, 2). With knockbackLength 0.5,
        // this lasts about 0.5 s of scaled time.
        if (knockbackCounter > 0)
        {
            knockbackCounter -= Time.deltaTime;
            if (transform.localScale.x > 0)
            {

                // The Vector3 converts to Vector2, which drops z.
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
        // Runs after the knockback block, so a grounded jump in the same frame replaces the
        // knockback's upward 2 with jumpheight.
        if (Input.GetKey(KeyCode.Space) == true && onGround == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpheight);

        }

        if (moverightTanji == true)
        {
            transform.Translate(Vector3.right * movespeed * Time.deltaTime);
            Debug.Log("duck");

            if (_playanimRight == false)
            {
                // Both directions use the same looping 'tana jump'; the flag makes it start once
                // per press.
                skeletonAnimation.state.SetAnimation(0, "tana jump", true);
                _playanimRight = true;
            }
           
        }
        else
        {
            moverightTanji = false;
            if (_playanimRight == true)
            {

                // SetAnimation switches back to the climb at once, not after the current loop.
                skeletonAnimation.state.SetAnimation(0, "tana climb", true);
                _playanimRight = false;
            }
        
        }
        if (moveleftTanaji == true)
        {
            transform.Translate(Vector3.left * movespeed * Time.deltaTime);

            if (_playanimLeft == false)
            {
                Debug.Log("duck");
                skeletonAnimation.state.SetAnimation(0, "tana jump", true);
                _playanimLeft = true;
            }

        }
        else
        {
            moveleftTanaji = false;
            if (_playanimLeft == true)
            {

                skeletonAnimation.state.SetAnimation(0, "tana climb", true);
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
        // Enemy contact only logs. KillPlane calls Respawn on theLevelManager, and Checkpoint
        // keeps the checkpoint position.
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
    public static void TanagiPlayerHit1()
    {
       
        skeletonAnimation.state.SetAnimation(0, "tana hit", false);
        skeletonAnimation.state.AddAnimation(0, "tana climb", true, 0f);
       
    }
    public static void TanagiPlayerEndCr()
    {
        skeletonAnimation.state.SetAnimation(0, "tana fall", false);
        skeletonAnimation.state.AddAnimation(0, "tana climb", true, 0f);

    }
    public static void TanagiPlayerWin()
    {
        skeletonAnimation.state.SetAnimation(0, "tana win", false);
        skeletonAnimation.state.AddAnimation(0, "tana climb", true, 0f);

    }
    
    public void howtoPageFun()
    {
        howtoPageLoad.SetActive(true);
        Time.timeScale = 0;
    }

    public void howtoPausePlay()
    {
        Time.timeScale = 1;
        howtoPageLoad.SetActive(false);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        // Landing on a Ground-tagged object while the last physics-step ground test was true
        // queues the climb loop behind the current animation.
        if (col.gameObject.tag == "Ground" && onGround)
        {
            Debug.Log("nesx");
            skeletonAnimation.state.AddAnimation(0, "tana climb", true, 0f);

        }
    }

}
