using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points an on-screen arrow at a "score" pickup while it is outside the main camera view and hides
/// it otherwise.
/// </summary>
public class IndicatorController : MonoBehaviour
{
    Transform target;
    Image image;

    // Calculate the angle between the target and the main camera//
    Vector3 v_diff;
    float atan2;

    void Start()
    {
        // Set the GameObject image too this gameObject//
        image = this.transform.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first object tagged "score" is followed; when none exists the arrow is hidden
        // and nothing else runs this frame.
        if(GameObject.FindGameObjectWithTag("score") != null)
        {
            // Target references the Transform of the GameObject score//
            target = GameObject.FindGameObjectWithTag("score").transform;
        }else
        {
            image.enabled = false;
            return;

        }

        // If the game is over the variable gameOver is set to true, making the arrow disappear//
        if (!MenuHandler.instance.gameOver)
        {

            // If the object on screen is visible then set the image to false//
            if (IsVisibleFrom(target.transform.GetComponent<Renderer>(), Camera.main))
            {
                image.enabled = false;
            }
            else
            {
                // Set the position of the image to the gameObject score//
                v_diff = (target.position - transform.position);
                atan2 = Mathf.Atan2(v_diff.y, v_diff.x);
                // Subtracting 90 degrees turns the arrow's up axis, not its right axis, toward the
                // target.
                transform.rotation = Quaternion.Euler(0f, 0f, atan2 * Mathf.Rad2Deg - 90);

                // Setting the image to be apart of the MainCamera//
                this.transform.position = Vector3.MoveTowards(this.transform.position, target.transform.position, 1000);
                // Clamping the viewport point to 0..1 and scaling by 0.9 keeps the arrow inside
                // the screen edge; e.g. a point at x = 1.4 clamps to 1, scales to 0.9, then the
                // 0.05 offset below puts it at 0.95.
                Vector3 v3pos = Camera.main.WorldToViewportPoint(this.transform.position);
                v3pos.x = Mathf.Clamp01(v3pos.x) * 0.9f;
                v3pos.y = Mathf.Clamp01(v3pos.y) * 0.9f;
                this.transform.position = Camera.main.ViewportToWorldPoint(v3pos + new Vector3(0.05f, 0.02f, 0));
                image.enabled = true;
            }
            
        }
        else
        {
            image.enabled = false;
        }

    }

    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        // The renderer argument is replaced by the target's own renderer, so whatever the caller
        // passes has no effect.
        renderer = target.transform.GetComponent<Renderer>();
        // Checks if the object that has the renderer is vissible//
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
