using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The arcade game's stick. Other scripts reach it through the static instance; angle is the stick's
/// direction as a rotation about z, so a plane turned by it points its up along the stick.
/// </summary>
public class VariableJoystick : Joystick
{
    public static VariableJoystick instance;
    public bool movingJoyStick;
    public float angle;

    void Awake()
    {
        instance = this;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = eventData.position - (Vector2)background.position;
        // Clamped like the fixed stick: length 1 beyond half the background width, linear inside it.
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
        // Straight up gives 0 and to the right -90.
        angle = Mathf.Atan2(inputVector.y, inputVector.x) * Mathf.Rad2Deg - 90f;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        movingJoyStick = true;
        OnDrag(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        // The input goes to zero and the handle back to the centre; angle keeps the last heading.
        movingJoyStick = false;
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
}
