/*
 * An enemy that plays "Vil bhala hit" and destroys itself 1.9 seconds after a PlayerHit collider
 * enters its trigger. It starts with no animation queued.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class villanbajiEnd1New : MonoBehaviour
{
	public bool onGround;
	public AudioSource EndSound;
	SkeletonAnimation skeletonAnimation;

	 private GameObject playerCharacter;
	void Start ()
	{
	  
	 skeletonAnimation = GetComponent<SkeletonAnimation> ();
     playerCharacter = GameObject.FindGameObjectWithTag ("PlayerHit");

  }

	void OnTriggerEnter2D (Collider2D colInfo)
	{

		// The collider stays enabled, so each later entry before destruction restarts the hit
		// animation and starts another Die coroutine. The first coroutine to finish destroys the
		// object.
		if (colInfo.gameObject.tag == "PlayerHit") {
			Debug.Log ("enmyy");


			StartCoroutine (Die ());
			skeletonAnimation.state.SetAnimation(0, "Vil bhala hit", false);

		}
	}


	IEnumerator Die ()
	{
		yield return new WaitForSeconds (1.9f);
		Destroy (gameObject);

	}


}
