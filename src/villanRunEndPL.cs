/*
 * The running form of the end enemy, which loops "Vil sword run". When a PlayerHit collider
 * enters, it plays the end sound if enabled, switches to the hit animation, and turns off its
 * collider and enemy scripts. It destroys itself after 0.7 seconds.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class villanRunEndPL : MonoBehaviour
{
	public bool onGround;
	public AudioSource EndSound;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
	
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Vil sword run", true, 0);
	}

	void OnTriggerEnter2D (Collider2D colInfo)
{

	if (colInfo.gameObject.tag == "PlayerHit") {
		Debug.Log ("enmyy");

		GetComponent<Collider2D> ().isTrigger = false;

		if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
			EndSound.Play ();
		}
		StartCoroutine (Die ());
		skeletonAnimation.state.SetAnimation(0, "Vil sword hit", false);


		GetComponent<Collider2D> ().enabled = false;

		// The scripts disabled here are villanEndPL and villanbaji1PL, not this class. With the
		// collider off, no further trigger calls reach this class.
		GetComponent<EnmmyMoveLeft> ().enabled = false;
		GetComponent<villanEndPL> ().enabled = false;
		GetComponent<villanbaji1PL> ().enabled = false;

	}
}
	IEnumerator Die ()
	{
		// This delay is 0.7 seconds, against 1.9 seconds in villanEndPL, and it is also measured
		// in scaled time.
		yield return new WaitForSeconds (0.7f);
		Destroy (gameObject);

	}


}
