using UnityEngine;

public class Lookat : MonoBehaviour
{
    public Transform Target;
    public float RotationSpeed;
    private Quaternion _lookRotation;
    private Vector3 _direction;

    /// <summary>
    /// Turns toward Target by a fraction Time.deltaTime * RotationSpeed each frame. Target must be
    /// assigned or this throws every frame.
    /// </summary>
    void Update()
    {
        _direction = (Target.position - transform.position).normalized;
        //create the rotation we need to be in to look at the target
        _lookRotation = Quaternion.LookRotation(_direction);
        //rotate us over time according to speed until we are in the required rotation
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
    }
}
