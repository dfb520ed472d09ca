/*
 * Each time a target is enabled, it waits deactivateTime seconds, then moves back under the pooler
 * at local zero, makes its Rigidbody kinematic and deactivates.
 */
using UnityEngine;
using System.Collections;

public class Target : MonoBehaviour {

    public float deactivateTime = 30f;

    void OnEnable() {
        Disable();
    }

    // Deactivates the attached gameObject after 'deactivateTime' seconds.
    public void Disable() {
        StartCoroutine(Deactivate());
    }

    IEnumerator Deactivate() {
        yield return new WaitForSeconds(deactivateTime);
        transform.SetParent(ObjectsPooler.instance.transform);
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.SetActive(false);
    }
}
