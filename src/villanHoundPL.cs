/*
 * A hound enemy that loops "Hound Run". When a PlayerEnmmyhit collider enters, it calls
 * Controls5.PlayerHit1, passes damageToGive to LevelManager4's HurtPlayer, and queues "Hound
 * Attack".
 */
using UnityEngine;
using Spine.Unity;

public class villanHoundPL : MonoBehaviour
{

	public bool onGround;

    private LevelManager4 thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Hound Run", true, 0);
		thelevelManager = FindObjectOfType<LevelManager4>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");

			Controls5.PlayerHit1 ();

			thelevelManager.HurtPlayer (damageToGive);

			// Track 1 layers over track 0, so the run loop keeps playing underneath the attack.
			skeletonAnimation.state.AddAnimation(1, "Hound Attack", true, 0);

			onGround = true;
		}
	}



}
