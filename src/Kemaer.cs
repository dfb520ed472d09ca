using UnityEngine;

public class Kemaer : MonoBehaviour
{
    public Transform hedef;
    public GameObject kamera;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The whole position is copied, z included, so the camera takes the target's depth each
        // frame.
        kamera.transform.position = hedef.position;
    }
}
