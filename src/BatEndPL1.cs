/*
 * Keeps a bat enemy in a looping fly animation. When a trigger tagged PlayerHit touches it, it
 * plays the hit animation and the sound if enabled, and switches off its collider and its three
 * movement components. It then destroys the object 0.4 seconds later through the Die coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class BatEndPL1 : MonoBehaviour {
    public bool onGround;
    SkeletonAnimation skeletonAnimation;
    public AudioSource EndSound;
    void Start ()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.AddAnimation(0, "Fly", true, 0);
    }

    private void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.gameObject.tag == "PlayerHit")
        {
            Debug.Log("enmyy");
            // The collider and the movement components are switched off together, so the bat stops
            // moving and cannot be hit again while Die waits.
            this.GetComponent<Collider2D>().isTrigger = false;
            // A stored SoundBoolean of 0 means sound is on; SoundButton writes 1 when the player
            // mutes.
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                EndSound.Play();
            }
            StartCoroutine(Die());
            skeletonAnimation.state.SetAnimation(0, "Hit", false);
            this.GetComponent<Collider2D>().enabled = false;
            this.GetComponent<EnmmyMoveLeft>().enabled = false;
            this.GetComponent<villanEndPL>().enabled = false;
            this.GetComponent<villanbaji1PL>().enabled = false;
        }

    }
    IEnumerator Die()
    {
        yield return new WaitForSeconds(.4f);
        Destroy(this.gameObject);

    }
}
