/*
 * Shakes the main camera whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class hitcamshake : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D colInfo) {

        if (colInfo.CompareTag("Player")) {

            Camera.main.GetComponent<CameraShakenew>().DoShake();
        }
    }
}
