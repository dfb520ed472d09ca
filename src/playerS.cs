using Spine.Unity;
using Spine.Unity.AttachmentTools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerS : MonoBehaviour
{

	 private bool isDead = false;
     private bool isHit = false;
     private bool isGamePaused;


     public Transform groundCheck;
    bool grounded = false;
     public LayerMask whatIsGround;

    public float maxSpeed = 10f;
    bool facingRight = true;
    float move;
    float groundRadius = 0.2f;
    bool doubleJump = false;
    public float jumpForce = 700f;
    float distanceTravelled;

    int animationNum = -1;

    public GameObject TapToMoveButton;
    public GameObject TapToContinueButton;
    public GameObject GameOverScreen;
    public GameObject DeathScreenPanel;
    public GameObject ExtraLifePopup;
    public AudioClip coinCollect;
    public AudioClip crowmudrasound;
    public AudioClip barfiSound;
    public AudioClip DieSound;
    public AudioClip HappySound;
    public AudioClip RestartSound;
    public GameObject SnowParticle;
    public GameObject PauseButton;
    public GameObject ResumeButton;
    public GameObject SoundButton;
        public GameObject BackgroundMusic;
        public GameObject pauseHome;
        public GameObject pauseRestart;
    public Text CollectibleText;
    public Text DistanceTravelledText;



    int CollectibleCount = 0;
    public static int highScore = 0;
    public bool jumping = false;
    public static float bestDistance = 0;
    bool dead = false;
    public GameObject MainStartingSnowPlatform;
    public Text DSScoreText;

    public bool jumpingEnabled;

	SkeletonAnimation skeletonAnimation;
    bool Moving = false;

    public GameObject ringOfInvinsibility;

    public Sprite muteImage;
    public Sprite soundImage;



    string gameState = "ideal";
    public GameObject[] PlatformSets;

    int platformIndex = -1;

    public Vector3 minDistance;




    GameObject currentPlatform;
    GameObject previousPlatform;

    public bool canDie = true;


    bool sliding;
    int attempts;
    public GameObject shareApp;
    public GameObject balGanesha;
    private Vector3 currentSpawnPointPosition;



    GameObject flurry;
    int ladooCount;
    int barfiCount;
    int modakCount;
    int fallCount;


    public int firstTime;

    int retry;
    int FlowerPower = 0;

    public int reviveCount;
    public GameObject achievements;
    public GameObject storyboardPanel;
    public GameObject gamePaused;
    AudioSource[] audioSource;
    public GameObject music;
    int numberOfTouch;

	private int musicState = 1;
	public Text MusicText;
	public GameObject menuMusic;



    void Awake ()
    {
	skeletonAnimation = GetComponent<SkeletonAnimation>();

       audioSource = FindObjectsOfType<AudioSource> ();
       Debug.Log("AS "+audioSource +" : "+ audioSource.Length );

    }

    void Start ()
	{
		setMove ();
		skeletonAnimation = GetComponent<SkeletonAnimation>();
	}

	public void FixedUpdate ()
	{

		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);

		if (grounded)
		{
			doubleJump = false;

}
    

        UpdateSpeed(move);
        GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);

    }


	void Update ()
	{

		#if UNITY_STANDALONE_WIN || UNITY_WEBGL
		if ((grounded || !doubleJump) && Input.GetKeyDown(KeyCode.Space))
		{
			
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
			if ((!doubleJump) && (!grounded) )
			{
				doubleJump = true;
			}


		}
		#endif






		if (!jumping) {

			MotionCheck ();

		}

	}

		 



	public void setMove ()
	{
		move = 1f;
		gameState = "run";
	}

	public void CanDie()
	{
		canDie = true;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "Slope")
		{
			sliding = true;
			skeletonAnimation.state.SetAnimation(0, "G SLIDE", true);
			Debug.Log ("SLOPE SLOPE");

		}
      
		if (col.gameObject.tag == "Ground")
		{
			Debug.Log ("GGGGGGGGGG");
			if (gameState == "run") 
			{
				sliding = false;
				skeletonAnimation.state.SetAnimation(0, "G RUN", true);

			}
		}
           
	}


	public void MotionCheck ()
		{
			if (move == 1) {

      
				if (!grounded && !jumping) {
					if (animationNum != 1) {
						animationNum = 1;
						Debug.Log ("MC1");
					}
				} else if (!grounded) {
					if (animationNum != 2) {
						animationNum = 2;
						Debug.Log ("MC2");
					}
				} else if (grounded) {
					if (animationNum != 3) {
						animationNum = 3;
						if (gameState == "run" && !jumping && !sliding) {
							Debug.Log ("MC3");
						}
					}
				}
			}
		}

   


    public void Jump()
    {
        if (grounded)
        {
            jumping = true;
            skeletonAnimation.state.SetAnimation(0, "G JUMP", false);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
            Debug.Log("Single Jump");
        }
        if ((!doubleJump) && (!grounded))
        {
            doubleJump = true;
            jumping = true;
            skeletonAnimation.state.SetAnimation(0, "G JUMP", false);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
        }
    }



    void UpdateSpeed(float currentSpeed)
    {
        transform.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;


        if ((isDead) && (!dead))
        {
            skeletonAnimation.state.SetAnimation(0, "G HIT", false);
            dead = true;


        }
    }

}
