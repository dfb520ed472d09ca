/*
 * Works like the one-arrow bow but loads and fires three pooled "Arrow" objects fanned 5 degrees
 * apart. Holding in the left half of the screen above its bottom fifth aims and pulls all three
 * together; releasing fires them with the same force but different angles. Reloading happens 0.25
 * s after a shot through the same timer. Aiming here uses the full Atan2 range, −180 to 180
 * degrees, with no clamp.
 */
using UnityEngine;

public class TripleArrow : MonoBehaviour {
    
    Ray mouseRay;
    RaycastHit rayHit;
    float posX;
    float posY;
    
    public GameObject bowString;
    GameObject[] arrow3 = new GameObject[3];
    public GameObject  ArrowManager;
    public AudioClip stringPull, stringRelease, arrowSwoosh;
    bool stringPullSoundPlayed;
    bool stringReleaseSoundPlayed;
    bool arrowSwooshSoundPlayed;
    public LineRenderer bowStringLinerenderer;

    float arrowStartX;
    float length;
    bool arrowShot;
    bool arrowPrepared;
    Vector3 stringRestPosition = new Vector3(-0.44f, -0.06f, 0f);
    Vector3 stringPullout;
    float timer;
    public int arrows = 100;

    void Start() {
        timer = 0f;
        CreateArrow();
        arrowStartX = -0.55f;
        stringPullout = stringRestPosition;
    }

    void Update() {
        timer += Time.deltaTime;
        if (timer > 0.25f && arrowShot)
            CreateArrow();
        if (Input.GetMouseButton(0)){
			if(Input.mousePosition.x<Screen.width*0.5){
	            if (Input.mousePosition.y > Screen.height * 0.2f) {
	                if (stringPullSoundPlayed == false) {
	                    GetComponent<AudioSource>().PlayOneShot(stringPull);
	                    stringPullSoundPlayed = true;
	                }
	                PrepareArrow();
	            }
        	}
		}
        // Releasing fires only after a drag has prepared loaded arrows.
        if (Input.GetMouseButtonUp(0) && arrowPrepared && !arrowShot){
            if (stringReleaseSoundPlayed == false) {
                GetComponent<AudioSource>().PlayOneShot(stringRelease);
                stringReleaseSoundPlayed = true;
            }
            if (arrowSwooshSoundPlayed == false) {
                GetComponent<AudioSource>().PlayOneShot(arrowSwoosh);
                arrowSwooshSoundPlayed = true;
            }
            ShootArrow();
            timer = 0f;
        }
        DrawBowString();
    }

    public void CreateArrow() {
        stringPullSoundPlayed = false;
        stringReleaseSoundPlayed = false;
        arrowSwooshSoundPlayed = false;
        // Each load uses three arrows, so a count of 1 or 2 loads none.
        if (arrows >= 3) {
            transform.localRotation = Quaternion.identity;
            // The rotation was just reset, so z is 0 and the three arrows sit at −5, 0 and +5
            // degrees.
            float angleOffset = transform.localEulerAngles.z - 5;
            for (int i = 0; i < 3; i++) {
                arrow3[i] = ObjectsPooler.instance.InstantiatePooledObject("Arrow", Vector3.zero, Quaternion.identity);
                arrow3[i].transform.localScale = transform.localScale;
                arrow3[i].transform.localPosition = transform.position + new Vector3(-0.55f, 0f, 0f);
                    arrow3[i].transform.localEulerAngles = new Vector3(
                transform.localEulerAngles.x,
                transform.localEulerAngles.y,
                angleOffset);
                arrow3[i].transform.parent = transform;
                arrow3[i].GetComponent<RotateArrow>().setBow(gameObject);
                arrowShot = false;
                arrowPrepared = false;
                angleOffset += 5;
                // Each arrow takes one: the 100 starting arrows give 33 loads and leave 1, too few
                // to load.
                arrows--;
            }
        } else {
            // NO ARROWS REMAING
        }
    }

    public void ShootArrow() {
        // With the bow at 20 degrees the arrows fly at 15, 20 and 25. eulerAngles reports 0..360,
        // so −30 reads as 330 and gives 325..335, which are the same directions.
        float angleOffset = transform.rotation.eulerAngles.z - 5;
        for (int i = 0; i < 3; i++) {
            arrowShot = true;
            arrow3[i].transform.parent = ArrowManager.transform;
            arrow3[i].GetComponent<Rigidbody>().isKinematic = false;
            arrow3[i].GetComponent<Rigidbody>().AddForce(Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, angleOffset)) *
                 new Vector3(25f * length, 0f, 0f), ForceMode.Impulse);
           arrow3[i].GetComponent<RotateArrow>().Disable();
            angleOffset += 5;
        }
        arrowPrepared = false;
        stringPullout = stringRestPosition;
    }

    public void PrepareArrow() {
        mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(mouseRay, out rayHit, 1000f) && !arrowShot) {
            posX = rayHit.point.x;
            posY = rayHit.point.y;
            Vector2 dir = new Vector2(transform.position.x - posX, transform.position.y - posY);
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.eulerAngles = new Vector3(0f, 0f, angle);
            length = dir.magnitude / 3f;
            length = Mathf.Clamp(length, 0f, 1f);
            stringPullout = new Vector3(-(0.44f + length), -0.06f, 0f);
            // All three arrows slide back by the same pull, so they stay fanned around one point.
            for (int i = 0; i < 3; i++) {
                Vector3 pos = arrow3[i].transform.localPosition;
                pos.x = arrowStartX - length;
                arrow3[i].transform.localPosition = pos; 
            }
        }
        arrowPrepared = true;
    }

    public void DrawBowString() {
        bowStringLinerenderer = bowString.GetComponent<LineRenderer>();
        bowStringLinerenderer.SetPosition(1, stringPullout);
    }
}
