/*
 * A running sword enemy. When a PlayerEnmmyhit collider enters its trigger, it calls
 * Controls5.PlayerHit1, passes damageToGive to LevelManager4's HurtPlayer, and layers a looping
 * attack on track 1.
 */
using UnityEngine;
using Spine.Unity;

public class villanRunPL : MonoBehaviour
{

	public bool onGround;

    private LevelManager4 thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		 skeletonAnimation.state.AddAnimation(0, "Vil sword run", true, 0);
		thelevelManager = FindObjectOfType<LevelManager4>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
			Controls5.PlayerHit1 ();
			thelevelManager.HurtPlayer (damageToGive);
			// The attack is queued with a delay of 0 on track 1, so the track 0 run loop carries
			// on beneath it.
			skeletonAnimation.state.AddAnimation(1, "Vil sword attack", true, 0);
			onGround = true;
		}
	}



}
