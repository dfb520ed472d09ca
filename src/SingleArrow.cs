/*
 * Aims and fires one pooled "Mavla Arrow" by mouse drag. Holding the button in the left half of
 * the screen above its bottom fifth calls PrepareArrow, which aims the bow and sets the pull.
 * Releasing calls ShootArrow, which fires along the bow's facing with force scaled by the pull.
 * About 0.25 s after a shot, Update loads the next arrow through CreateArrow. CreateArrow clears
 * arrowShot and arrowPrepared, PrepareArrow sets arrowPrepared, and ShootArrow sets arrowShot,
 * which blocks aiming until the reload.
 */
using UnityEngine;

public class SingleArrow : MonoBehaviour {

    Ray mouseRay;
    RaycastHit rayHit;
    float posX;
    float posY;
    
    public GameObject bowString;
    GameObject arrow;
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
    /// <summary>
    /// Local point of the undrawn string, written as the LineRenderer's second position.
    /// </summary>
    Vector3 stringRestPosition = new Vector3(-0.44f, -0.06f, 0f);
    Vector3 stringPullout;
    float timer;
    /// <summary>
    /// The load in Start uses one, so 99 remain for reloads; at 0, no further arrow appears.
    /// </summary>
    public int arrows = 100;

    void Start() {
        timer = 0f;
        CreateArrow();
        arrowStartX = -0.55f;
        stringPullout = stringRestPosition;
    }

    void Update() {
        timer += Time.deltaTime;
        // timer restarts at each shot, so a shot at time t reloads on the first frame after t +
        // 0.25.
        if (timer > 0.25f && arrowShot)
            CreateArrow();
        if (Input.GetMouseButton(0)){
			// On a 1920×1080 screen, the drag counts only where x < 960 and y > 216.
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
        // Releasing the button only fires when a drag prepared a loaded arrow, so a plain tap
        // elsewhere, or a release before the next load, does not shoot.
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
        if (arrows > 0) {
            transform.localRotation = Quaternion.identity;
            arrow = ObjectsPooler.instance.InstantiatePooledObject("Mavla Arrow", Vector3.zero, Quaternion.identity);
            arrow.transform.localScale = transform.localScale;
            arrow.transform.localPosition = transform.position + new Vector3(-0.55f, 0f, 0f);
            arrow.transform.localRotation = Quaternion.Euler(0f, 0f, -30f);
            // Parented to the bow so it turns with it while aiming.
            arrow.transform.parent = transform;
            arrow.GetComponent<RotateArrow>().setBow(gameObject);
            arrowShot = false;
            arrowPrepared = false;
            arrows--;
        } else {
            // NO ARROWS REMAING
        }
    }

    public void ShootArrow() {
        arrowShot = true;
        arrow.transform.parent = ArrowManager.transform;
        arrow.GetComponent<Rigidbody>().isKinematic = false;
        // Impulse is 25 × length along the bow's local x axis: a full pull of 1 gives 25, a pull
        // of 0.4 gives 10.
        arrow.GetComponent<Rigidbody>().AddForce(Quaternion.Euler(transform.rotation.eulerAngles) *
                 new Vector3(25f * length, 0f, 0f), ForceMode.Impulse);
        arrow.GetComponent<RotateArrow>().Disable();
        arrowPrepared = false;
        stringPullout = stringRestPosition;
    }

    public void PrepareArrow() {
        mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(mouseRay, out rayHit, 1000f) && !arrowShot) {
            posX = rayHit.point.x;
            posY = rayHit.point.y;
            // Points from the hit point toward the bow, so dragging behind the bow aims away from
            // the drag; the angle is clamped to −60..30 degrees.
            Vector2 dir = new Vector2(transform.position.x - posX, transform.position.y - posY);
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            angle = Mathf.Clamp(angle, -60f, 30f);
            transform.eulerAngles = new Vector3(0f, 0f, angle);
            // A drag 1.5 units from the bow gives 0.5, placing the string at x −0.94 and the arrow
            // at −1.05; drags of 3 units or more cap the pull at 1.
            length = dir.magnitude / 3f;
            length = Mathf.Clamp(length, 0f, 1f);
            stringPullout = new Vector3(-(0.44f + length), -0.06f, 0f);
            Vector3 pos = arrow.transform.localPosition;
            pos.x = arrowStartX - length;
            arrow.transform.localPosition = pos;
        }
        // Set even when the raycast misses, so releasing still fires with the last aim and pull.
        arrowPrepared = true;
    }

    public void DrawBowString() {
        bowStringLinerenderer = bowString.GetComponent<LineRenderer>();
        bowStringLinerenderer.SetPosition(1, stringPullout);
    }
}
