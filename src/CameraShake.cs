using UnityEngine;
using System.Collections;

/// <summary>
/// Jolts the camera around where it stands for a short time, then puts it back. It counts real
/// time, so a shake started just before the game freezes still ends.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeDuration = 0.3f;
    public float shakeAmount = 0.2f;

    public void Shake()
    {
        StartCoroutine(Shaking());
    }

    IEnumerator Shaking()
    {
        Vector3 originalPosition = transform.localPosition;
        for (float elapsed = 0f; elapsed < shakeDuration; elapsed += Time.unscaledDeltaTime)
        {
            transform.localPosition = originalPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * shakeAmount;
            yield return null;
        }
        transform.localPosition = originalPosition;
    }
}
