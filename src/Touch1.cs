/*
 * Button handlers that steer Controls1 by setting its public movement flags, which its Update
 * reads every frame. Pressing one direction clears the other, a release clears only its own flag,
 * and both stop handlers clear both flags while setting stopplayer to true or false.
 */
using UnityEngine;

public class Touch1 : MonoBehaviour
{

    private Controls1 player;


    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Controls1>();

    }

    public void LeftArrow()
    {
        player.moveright = false;
        player.moveleft = true;

    }

    public void RightArrow()
    {
        player.moveright = true;
        player.moveleft = false;
    }
    public void StopPlayer()
    {
        player.stopplayer = true;
        player.moveright = false;
        player.moveleft = false;
    }
    public void StopPlayer2()
    {
        player.stopplayer = false;
        player.moveright = false;
        player.moveleft = false;
    }
    public void ReleaseLeftArrow()
    {
        player.moveleft = false;
    }

    public void ReleaseRightArrow()
    {
        player.moveright = false;
    }

}
