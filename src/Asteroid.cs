using UnityEngine;

/// <summary>
/// A target of the PlaneFullScript level. It counts itself in numberofasteroids while it exists; a
/// bullet that hits it destroys both and counts a kill for the level HUDs.
/// </summary>
public class Asteroid : MonoBehaviour
{
    void Awake()
    {
        PlaneFullScript.numberofasteroids++;
    }

    void OnDestroy()
    {
        PlaneFullScript.numberofasteroids--;
    }

    void OnTriggerEnter2D(Collider2D otherObject)
    {
        if (otherObject.tag == "bullet")
        {
            PlaneFullScript.enemykilled++;
            PlaneFreeScript.enemykilled++;
            Destroy(otherObject.gameObject);
            Destroy(gameObject);
        }
    }
}
