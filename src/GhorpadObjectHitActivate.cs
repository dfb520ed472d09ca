/*
 * Reveals three panels and hides two others when an object tagged Player enters this trigger,
 * after setting the opposite state at start; nothing here switches them back, so later contacts
 * change nothing.
 */
using UnityEngine;

public class GhorpadObjectHitActivate : MonoBehaviour
{

	private Controls1 player;
	public AudioSource bling;

	public GameObject ObjectPanel1;
	public GameObject ObjectPanel2;
	public GameObject ObjectPanel3;
	public GameObject DeObjectPanel4;
	public GameObject DeObjectPanel5;
	void Start () {
		player = FindObjectOfType<Controls1>();
		ObjectPanel1.SetActive (false);
		ObjectPanel2.SetActive (false);
		ObjectPanel3.SetActive (false);
		DeObjectPanel4.SetActive (true);
		DeObjectPanel5.SetActive (true);
	}

	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") {
			
// PlayerPrefs.GetInt returns 0 for an unset key, so the sound plays unless SoundBoolean was stored
// as nonzero.
if (PlayerPrefs.GetInt("SoundBoolean") == 0)
				{
					bling.Play();
				}
			ObjectPanel1.SetActive (true);
			ObjectPanel2.SetActive (true);
			ObjectPanel3.SetActive (true);
			DeObjectPanel4.SetActive (false);
			DeObjectPanel5.SetActive (false);
		}
	}
}
