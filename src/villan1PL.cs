/*
 * A sword enemy for scenes that use LevelManager4. When a PlayerEnmmyhit collider enters its
 * trigger, it passes damageToGive to HurtPlayer, plays a hit sound if enabled, and calls
 * Controls5.PlayerHit1. It then plays one attack and goes back to the stand loop.
 */
using UnityEngine;
using Spine.Unity;

public class villan1PL : MonoBehaviour
{

	public bool onGround;
     public AudioSource rajahitsound;

    private LevelManager4 thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		// AddAnimation with a delay of 0 queues the stand loop on track 0, to follow whatever is
		// already playing there.
		skeletonAnimation.state.AddAnimation(0, "Vil sword stand", true, 0);
		thelevelManager = FindObjectOfType<LevelManager4>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
			thelevelManager.HurtPlayer (damageToGive);
                     	if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
                    	rajahitsound.Play ();
			}
		Controls5.PlayerHit1 ();
			skeletonAnimation.state.SetAnimation(0, "Vil sword attack", false);
             skeletonAnimation.state.AddAnimation(0, "Vil sword stand", true, 0);

            
			onGround = true;
		}
	}



}
