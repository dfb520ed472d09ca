using UnityEngine;

/// <summary>
/// Each check sets x velocity and keeps y. The checks run in order, so the last true one wins each
/// frame. The mobile flags override the arrow keys.
/// </summary>
public class Controls6 : MonoBehaviour {

    //Game Objects
    public Rigidbody2D rb;

    //Variables 
    public float movespeed;

    //Mobile Control Variables
    public bool moveright;
    /// <summary>
    /// Set from outside. Each flag stays true until cleared.
    /// </summary>
    public bool moveleft;

    // Use this for initialization
    void Start() {

        //Set our variables
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update() {

        //Left Movement
        if (Input.GetKey(KeyCode.LeftArrow)) {

            //Move our player
            rb.velocity = new Vector2(-movespeed, rb.velocity.y);
        }

        //Right Movement
        if (Input.GetKey(KeyCode.RightArrow)) {

            //Move our player
            rb.velocity = new Vector2(movespeed, rb.velocity.y);
        }


        //Mobile Controls --> Keep Seperate

        //Right Arrow Movement
        if (moveright) {

            //Move our player
            rb.velocity = new Vector2(movespeed, rb.velocity.y);
        }

        //Left Arrow Movement
        if (moveleft) {

            //Move our player
            rb.velocity = new Vector2(-movespeed, rb.velocity.y);
        }
    }
}
