/*
 * Button handlers for Controls3. Each press sets a public flag on the Controls3 instance found in
 * Start, and the release handlers clear the direction, down and duck flags. The attack flags are
 * consumed and reset by Controls3.Update, so each press triggers one attack.
 */
using UnityEngine;

using Spine;
using Spine.Unity;
public class Touch3 : MonoBehaviour
{

    private Controls3 player;
    SkeletonAnimation skeletonAnimation;
  

    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Controls3>();

        skeletonAnimation = GetComponent<SkeletonAnimation>();

    }

    public void LeftArrow()
    {
        player.moveright = false;
        player.moveleft = true;

    }
    public void ReleaseLeftArrow()
    {
        player.moveleft = false;

    }

    public void RightArrow()
    {
        player.moveright = true;
        player.moveleft = false;
    }
    public void playerdownArrow()
    {
        player.playerdown = true;
    }
    public void Jump()
    {
        player.jump = true;
        

    }
    public void Attack1(){
        player.Attack1bool = true;
        

    }
    public void Attack2()
    {
        player.Attack1boo2 = true;
    }
    /// <summary>
    /// Controls3 hides dualstrikePower when it consumes this flag, and its timer shows the button
    /// again on the next 10-second tick.
    /// </summary>
    public void Attack3()
    {
        player.Attack3bool = true;
    }
    public void Block()
    {
        player.BlockBool = true;
    }


    public void ReleaseRightArrow()
    {
        player.moveright = false;       
    }
    public void ReleaseplayerdownArrow()
    {
        player.playerdown = false;
               
    }
    public void DuckArrow()
    {
        player.DuckBool = true;
       
    }
    public void ReleaseDuckArrow()
    {
        player.DuckBool = false;
    }
}
