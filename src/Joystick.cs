using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the on-screen sticks. The subclasses set inputVector from the pointer events; Horizontal
/// and Vertical read it.
/// </summary>
public abstract class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float handleLimit = 1f;
    protected Vector2 inputVector = Vector2.zero;
    public RectTransform background;
    public RectTransform handle;

    public float Horizontal { get { return inputVector.x; } }
    public float Vertical { get { return inputVector.y; } }

    public abstract void OnDrag(PointerEventData eventData);
    public abstract void OnPointerDown(PointerEventData eventData);
    public abstract void OnPointerUp(PointerEventData eventData);
}
