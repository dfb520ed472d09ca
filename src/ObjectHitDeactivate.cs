/*
 * Works the opposite way to the activate trigger: it shows up to five assigned objects at start
 * and hides them when a Player-tagged collider enters this trigger. Unassigned slots are skipped,
 * and the sound depends on the saved SoundBoolean value.
 */
using UnityEngine;
using Spine.Unity;

public class ObjectHitDeactivate : MonoBehaviour
{
  private Controls5 player;

    public AudioSource bling;
     public  GameObject ObjectPanel1;
     public  GameObject ObjectPanel2;
    public  GameObject  ObjectPanel3;
     public  GameObject ObjectPanel4;

     public  GameObject ObjectPanel5;

    void Start()
	{
	     player = FindObjectOfType<Controls5>();
	   

	    // Setting the objects active in Start makes them visible from the first frame, even if
	    // they were saved inactive in the scene.
	    if (ObjectPanel1 != null)
		{
			ObjectPanel1.SetActive(true);
		}
		    if (ObjectPanel2 != null)
			{
				ObjectPanel2.SetActive(true);
			}
			    if (ObjectPanel3 != null)
				{
					ObjectPanel3.SetActive(true);
				}
				    if (ObjectPanel4 != null)
					{
						ObjectPanel4.SetActive(true);
					}
					    if (ObjectPanel5 != null)
						{
							ObjectPanel5.SetActive(true);
						}
	}

	void Update()
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
			// Only the tag is checked, so each later entry by a Player collider replays the sound.
			// Nothing in this class turns the objects back on once they are hidden.
			if(other.tag == "Player")
		 {
			if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
				bling.Play ();
			}
			if (ObjectPanel1 != null)
			{
			ObjectPanel1.SetActive(false);
             	}
				if (ObjectPanel2 != null)
				{
				ObjectPanel2.SetActive(false);
	             	}
					if (ObjectPanel3 != null)
					{
					ObjectPanel3.SetActive(false);
		             	}
						if (ObjectPanel4 != null)
						{
						ObjectPanel4.SetActive(false);
			             	}
							if (ObjectPanel5 != null)
							{
							ObjectPanel5.SetActive(false);
				             	}


			 }
	}



}
