/*
 * An enemy that loops its sword stand animation. When a collider tagged PlayerEnmmyhit enters its
 * trigger, it passes damageToGive to the level manager's HurtPlayer and plays a hit sound if
 * enabled. It also calls Controls.PlayerHit and plays one attack before returning to the stand
 * loop.
 */
using UnityEngine;
using Spine.Unity;

public class villan1 : MonoBehaviour
{

	public bool onGround;
     public AudioSource rajahitsound;

    private LevelManager thelevelManager;
	public int damageToGive;
	SkeletonAnimation skeletonAnimation;

	void Start ()
	{
		 skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.AddAnimation(0, "Vil sword stand", true, 0);
		thelevelManager = FindObjectOfType<LevelManager>();
	}

	void OnTriggerEnter2D (Collider2D colInfo)
	{

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {
			Debug.Log ("enmyy");
			thelevelManager.HurtPlayer (damageToGive);
                     	if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
                    	rajahitsound.Play ();
			}
		Controls.PlayerHit ();
			// SetAnimation replaces the track 0 animation at once. The AddAnimation after it
			// queues the stand loop to follow the non-looping attack.
			skeletonAnimation.state.SetAnimation(0, "Vil sword attack", false);
             skeletonAnimation.state.AddAnimation(0, "Vil sword stand", true, 0);

            
			onGround = true;
		}
	}



}
