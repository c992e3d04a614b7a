/*
 * Moves dragObject, which defaults to this object, by the pointer's screen-space displacement
 * since the drag began.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class mouse_drag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public GameObject dragObject;
    Vector3 beginPosition;
    Vector3 beginTouch;
    float distance = 10f;
    void Awake()
    {
        dragObject = gameObject;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The offset is taken from the start position rather than added each frame, so movement
        // does not drift over a long drag.
        dragObject.transform.position = beginPosition + ((Vector3)eventData.position - beginTouch);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        beginPosition = dragObject.transform.position;
        beginTouch = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
