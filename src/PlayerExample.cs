using UnityEngine;

public class PlayerExample : MonoBehaviour
{
    public float moveSpeed;                // Player movement speed
    public Joystick joystick;            // Joystick reference
    void Update()                        // Put player movement code in Update
    {
        // Normalizing gives full moveSpeed for any nonzero stick deflection, diagonals included. A
        // centred stick gives a zero vector and no movement.
        Vector3 moveVector = (transform.right * joystick.Horizontal + transform.forward * joystick.Vertical).normalized; // dynamic joystick based movement
        transform.Translate(moveVector * moveSpeed * Time.deltaTime);
    }
}
