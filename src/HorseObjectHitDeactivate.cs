/*
 * Shows all five assigned objects at start and hides every one of them, with an optional sound,
 * when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class HorseObjectHitDeactivate : MonoBehaviour
{
	private Controls player;
	public AudioSource bling;

	public GameObject ObjectPanel1;
	public GameObject ObjectPanel2;
	public GameObject ObjectPanel3;
	public GameObject ObjectPanel4;
	public GameObject ObjectPanel5;
	// Use this for initialization
	void Start () {
		player = FindObjectOfType<Controls>();
		ObjectPanel1.SetActive (true);
		ObjectPanel2.SetActive (true);
		ObjectPanel3.SetActive (true);
		ObjectPanel4.SetActive (true);
		ObjectPanel5.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") {
			// The sound plays when SoundBoolean is 0 or was never stored.
			if (PlayerPrefs.GetInt("SoundBoolean") == 0)
				{
					bling.Play();
				}
			ObjectPanel1.SetActive (false);
			ObjectPanel2.SetActive (false);
			ObjectPanel3.SetActive (false);
			ObjectPanel4.SetActive (false);
			ObjectPanel5.SetActive (false);
		}
	}
}
