/*
 * A flying enemy that loops "Fly". When a PlayerEnmmyhit collider enters its trigger, it calls
 * Controls5.PlayerHit1 and passes damageToGive to LevelManager4's HurtPlayer.
 */
using UnityEngine;
using Spine.Unity;

public class villanBat1PL1 : MonoBehaviour
{

	public bool onGround;

    private LevelManager4 thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Fly", true, 0);
		thelevelManager = FindObjectOfType<LevelManager4>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
			Controls5.PlayerHit1 ();
			thelevelManager.HurtPlayer (damageToGive);
			// The attack is queued on track 1, so it plays over the track 0 Fly loop and keeps
			// looping on that track.
			skeletonAnimation.state.AddAnimation(1, "Attack", true, 0);
			onGround = true;
		}
	}



}
