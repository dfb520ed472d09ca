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

    /// <summary>
    /// Jump and attacks only raise Controls' flag; Controls.Update acts once and clears it.
    /// </summary>
    public void Jump() {

        //Jump
        player.jump = true;
    }

    public void Attack1() {

        //Attack 1
        player.Attack1bool = true;
    }

    public void Attack2() {

        //Attack 2
        player.Attack1boo2 = true;
    }

    public void Block() {

        //Block
        player.BlockBool = true;
    }

    /// <summary>
    /// Duck works as a hold: true while pressed, false on release.
    /// </summary>
    public void DuckArrow() {

        //Duck
        player.DuckBool = true;
    }

    public void ReleaseDuckArrow() {

        //Release Duck
        player.DuckBool = false;
    }
}
