/*
 * A standing sword enemy for LevelManager4 scenes. Each PlayerEnmmyhit trigger entry calls
 * Controls5.PlayerHit1, then HurtPlayer with damageToGive, then queues a looping attack on track 1
 * over the stand loop.
 */
using UnityEngine;
using Spine.Unity;

public class villanbaji1PL : MonoBehaviour
{

	public bool onGround;

    private LevelManager4 thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
    skeletonAnimation = GetComponent<SkeletonAnimation> ();
    skeletonAnimation.state.AddAnimation (0, "Vil sword stand", true, 0);
    // The manager is found once at start, so that single LevelManager4 instance receives every hit
    // this enemy deals.
    thelevelManager = FindObjectOfType<LevelManager4> ();
  }

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
			Controls5.PlayerHit1 ();

			thelevelManager.HurtPlayer (damageToGive);

			skeletonAnimation.state.AddAnimation(1, "Vil sword attack", true, 0);

			onGround = true;
		}
	}



}
