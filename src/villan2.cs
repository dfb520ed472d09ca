/*
 * An enemy using the "Vil bhala" animations that loops its stand animation. When a PlayerEnmmyhit
 * collider enters, it plays the hit sound if enabled, calls Controls.PlayerHit, and then calls
 * HurtPlayer with damageToGive. Finally it plays one attack followed by the stand loop.
 */
using UnityEngine;
using Spine.Unity;

public class villan2 : MonoBehaviour
{

	public bool onGround;
     public AudioSource rajahitsound;

    private LevelManager thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Vil bhala stand", true, 0);
		thelevelManager = FindObjectOfType<LevelManager>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
                        	// The sound plays only when the stored SoundBoolean is 0. GetInt also
                        	// returns 0 when the key was never saved.
                        	if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
                    	rajahitsound.Play ();
			}
		Controls.PlayerHit ();
			thelevelManager.HurtPlayer (damageToGive);
			skeletonAnimation.state.SetAnimation(0, "Vil bhala attack", false);
			skeletonAnimation.state.AddAnimation(0, "Vil bhala stand", true, 0);
			onGround = true;
		}
	}



}
