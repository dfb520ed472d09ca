using UnityEngine;

public class Touch5 : MonoBehaviour {
	Controls5 player;
	public AudioSource source;
	// Use this for initialization
	void Start () {
		player = FindObjectOfType<Controls5> ();
        
    }

	public void LeftArrow (){
		// Clearing the opposite flag means pressing one direction cancels the other.
		player.moveright = false;
		player.moveleft = true;
	}
	public void RightArrow (){
		player.moveright = true;
		player.moveleft = false;
	}
	public void Jump (){
		player.jump = true;
	}
	public void AttackMain ()
	{
        // Effect sound follows the saved SoundBoolean setting, where 0 means on.
        if (PlayerPrefs.GetInt("SoundBoolean") == 0)
        {
            source.Play();
        }

        player.Attack1bool = true;
    }
	public void StopPlayer (){
		player.stopplayer = true;
		player.moveright = false;
		player.moveleft = false;
	}
	public void StopPlayer2 (){
		player.stopplayer = false;
		player.moveright = false;
		player.moveleft = false;

	}
	public void ReleaseLeftArrow ()
	{
		player.moveleft = false;
	}
	public void ReleaseRightArrow ()
	{
		player.moveright = false;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKey (KeyCode.J)){
			LeftArrow ();
		}
		if(Input.GetKeyUp (KeyCode.J)){
			ReleaseLeftArrow ();
		}
		if(Input.GetKey (KeyCode.L)){
			RightArrow ();
		}
		if(Input.GetKeyUp (KeyCode.L)){
			ReleaseRightArrow ();
		}
		if(Input.GetKeyDown (KeyCode.I)){
			Jump ();
		}
		if(Input.GetKeyDown (KeyCode.K)){
			AttackMain ();
		}
			
	}
}
