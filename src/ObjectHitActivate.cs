/*
 * Shows up to five assigned scene objects when a collider tagged Player enters this object's
 * trigger, after hiding them in Start. Each slot is optional and skipped when unassigned. The hit
 * sound plays only when the saved sound setting allows it.
 */
using UnityEngine;
using Spine.Unity;

public class ObjectHitActivate : MonoBehaviour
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
	   

	    // The objects are hidden in Start so they stay out of view until the trigger fires. The
	    // null checks let a scene fill in fewer than five slots.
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

	void Update()
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
			if(other.tag == "Player")
		 {
			// PlayerPrefs.GetInt returns 0 for a key that was never saved, so the sound plays
			// unless SoundBoolean was stored as nonzero.
			if (PlayerPrefs.GetInt("SoundBoolean") == 0) {
				bling.Play ();
			}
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
	}



}
