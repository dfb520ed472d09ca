/*
 * A defeatable enemy: when a PlayerHit-tagged collider enters, it plays an end sound if enabled
 * and shows its hit animation. It then turns off its collider and its movement and enemy scripts,
 * and destroys itself 1.9 seconds later.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class villanEndPL : MonoBehaviour
{
	public bool onGround;
	public AudioSource EndSound;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
	
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Vil sword stand", true, 0);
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

			// Disabling the collider stops any further trigger calls, so the defeat sequence runs
			// only once.
			GetComponent<Collider2D> ().enabled = false;

			GetComponent<EnmmyMoveLeft> ().enabled = false;
			// Disabling this behaviour does not stop the Die coroutine already started, because
			// coroutines keep running on a disabled MonoBehaviour.
			GetComponent<villanEndPL> ().enabled = false;
			GetComponent<villanbaji1PL> ().enabled = false;

		}
	}


	IEnumerator Die ()
	{
		// WaitForSeconds uses scaled time, so this 1.9 second delay stretches or shrinks with
		// Time.timeScale.
		yield return new WaitForSeconds (1.9f);
		Destroy (gameObject);

	}


}
