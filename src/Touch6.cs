using UnityEngine;

public class Touch6 : MonoBehaviour {

    /// <summary>
    /// Found once in Start. The button handlers expect a Controls in the scene.
    /// </summary>
    Controls player;
    // Use this for initialization
    void Start() {
        //Set our variables
        player = FindObjectOfType<Controls>();
    }

    /// <summary>
    /// Pressing one direction clears the other. Release clears only its own flag.
    /// </summary>
    public void LeftArrow() {

        //Left arrow
        player.moveright = false;
        player.moveleft = true;
    }

    public void RightArrow() {

        //Right arrow
        player.moveright = true;
        player.moveleft = false;
    }

    public void ReleaseLeftArrow() {

        //Release Left Arrow
        player.moveleft = false;
    }

    public void ReleaseRightArrow() {

        //Release Right Arrow
        player.moveright = false;
    }
}
