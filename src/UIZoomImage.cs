/*
 * Zooms a UI element by scaling it uniformly with the mouse wheel, keeping the scale between its
 * starting size and maxZoom times that size.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIZoomImage : MonoBehaviour, IScrollHandler
{  
    Vector3 initialScale;//plane zoom

    [SerializeField]
    float zoomSpeed = 0.1f;
    [SerializeField]
    float maxZoom = 10.0f;

    void Awake()
    {
        initialScale = transform.localScale;
    }

    public void OnScroll(PointerEventData eventData)
    {
        Vector3 desiredScaleDelta = Vector3.one * (eventData.scrollDelta.y * zoomSpeed);
        Vector3 desiredScale = transform.localScale + desiredScaleDelta;

        // Example: initial scale 1 and scroll delta 3 give 1 + 0.3 = 1.3; scrolling below 1 clamps
        // back to 1, and the scale never exceeds 10.
        desiredScale = ClampDesiredScale(desiredScale);

        transform.localScale = desiredScale;
    }

    Vector3 ClampDesiredScale(Vector3 desiredScale)
    {
        desiredScale = Vector3.Max(initialScale, desiredScale);
        desiredScale = Vector3.Min(initialScale * maxZoom, desiredScale);

        return desiredScale;
    }
}
