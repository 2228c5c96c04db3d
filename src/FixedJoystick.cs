/*
 * Turns pointer drags into a 2D input vector measured from a joystick centre that is fixed once at
 * Start. The vector's length is clamped to 1, and the handle moves to match it. Pressing acts as
 * an immediate drag, and releasing zeroes both the input and the handle.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
    [Header("Fixed Joystick")]
    private Vector2 joystickPosition = Vector2.zero;
    private Camera cam = new Camera();
    void Start()
    {
        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }
    public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickPosition;
        // The radius is half the background width: with width 200, a pointer 50 px right gives
        // (0.5, 0) and 150 px right gives (1, 0).
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnDrag(eventData);
    }
    public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
}
