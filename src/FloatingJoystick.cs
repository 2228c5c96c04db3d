/*
 * Hides the joystick background until a touch, then centres it on the touch point. Later drags
 * measure input from where the finger landed, using the same clamp-to-radius rule, and release
 * hides it again.
 */
using UnityEngine;

public class FloatingJoystick : Joystick
{
    Vector2 joystickCenter = Vector2.zero;
    void Start()
    {
        background.gameObject.SetActive(false);
    }
    public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickCenter;
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // The background shows at the touch point.
        background.gameObject.SetActive(true);
        background.position = eventData.position;
        // The handle is reset on each press because release only hides the background.
        handle.anchoredPosition = Vector2.zero;
        // Drags are measured from this point, so each new touch starts at zero input.
        joystickCenter = eventData.position;
    }
    public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        background.gameObject.SetActive(false);
    }
}
