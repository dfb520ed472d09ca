using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled arrow. Loaded on a bow it follows the bow; once shot it turns to face its flight and,
/// after deactivateTime, goes back to the pool.
/// </summary>
public class RotateArrow : MonoBehaviour
{
    public float deactivateTime = 3f;
    GameObject bow;
    bool flying;

    public void setBow(GameObject bow)
    {
        this.bow = bow;
        flying = false;
    }

    public void Disable()
    {
        flying = true;
        StartCoroutine(Deactivate());
    }

    void Update()
    {
        Vector3 velocity = GetComponent<Rigidbody>().velocity;
        if (flying && velocity != Vector3.zero)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg);
        }
    }

    IEnumerator Deactivate()
    {
        yield return new WaitForSeconds(deactivateTime);
        flying = false;
        transform.SetParent(ObjectsPooler.instance.transform);
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.SetActive(false);
    }
}
