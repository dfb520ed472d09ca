/*
 * Button handlers that steer Controls2 through its public movement flags, which its Update reads
 * every frame to move and to play 'tana jump'. Pressing one direction clears the other, a release
 * clears only its own flag, and both stop handlers clear both flags while setting stopplayer to
 * true or false.
 */
using UnityEngine;

public class Touch2 : MonoBehaviour
{

    private Controls2 player;


    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Controls2>();

    }

    public void LeftArrow()
    {
        player.moverightTanji = false;
        player.moveleftTanaji = true;

    }

    public void RightArrow()
    {
        player.moverightTanji = true;
        player.moveleftTanaji = false;
    }
    public void StopPlayer()
    {
        player.stopplayer = true;
        player.moverightTanji = false;
        player.moveleftTanaji = false;
    }
    public void StopPlayer2()
    {
        player.stopplayer = false;
        player.moverightTanji = false;
        player.moveleftTanaji = false;
    }
    public void ReleaseLeftArrow()
    {
        player.moveleftTanaji = false;
    }

    public void ReleaseRightArrow()
    {
        player.moverightTanji = false;
    }

}
