/*
 * Shows an arrow pointing at this object while it is off screen. Each frame before game over, it
 * tests the object's renderer bounds against the main camera's frustum. When the object is inside,
 * the Animator runs and the arrow image is hidden. When it is outside, the animator stops and the
 * arrow is shown, turned toward the object over one second and placed from the object's offset to
 * the player. Start creates the arrow under Generator2's parent, and DestroyIndicator removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScoreHandler : MonoBehaviour
{
    public GameObject scoreArrow;

    public bool visible = false;

     public GameObject arrow;

    private Animator anim;

    void Start()
    {
        arrow = Instantiate(scoreArrow, Generator2.instance.scoreArrowsParent.transform);

        anim = GetComponent<Animator>();
    }

    public void DestroyIndicator()
    {
       Destroy(arrow); 
    }

    void Update()
    {

        if(!MenuHandler.instance.gameOver)
        {

        if (IsVisibleFrom(GetComponent<Renderer>(), Camera.main))
        {
            anim.enabled = true;

            arrow.GetComponent<Image>().enabled = false;
        }
        else
        {
            anim.enabled = false;

            arrow.GetComponent<Image>().enabled = true;

            Vector3 rel = transform.position - MenuHandler.instance.player.transform.position;

            float mult;

            if(rel.x < 0)
            {
                mult = 1f;
            }
            else
            {
                mult = -1f;
            }

            // Vector3.Angle only gives 0 to 180, so the sign records which side of the player the
            // object is on.
            float degree = Vector3.Angle(transform.localPosition, rel) * mult;

            arrow.transform.DOLocalRotate(new Vector3(0f, 0f, degree), 1f);

            float x = rel.x;

            float y = rel.y;

            if(x >= 220)
            {
                x = 650;
            }

            if(x < -200)
            {
                x = -50;
            }

            // For example, rel.y 50 becomes 500, and rel.y 150 is capped at 1100.
            if (rel.y*10 > 1100)
            {
                y = 1100;
            }
            else if (rel.y*10 < 200)
            {
                y = 200;
            }
            else
            {
                y = rel.y*10;
            }

            // At x exactly zero the arrow keeps its last position.
            if(x > 0)
            {
                arrow.transform.localPosition = new Vector3(x, y, 0f);
            }
            else if(x < 0)
            {
                arrow.transform.localPosition = new Vector3(x, y, 0f);
            }

        }

        }

    }

    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        renderer = GetComponent<Renderer>();

        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);

        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }

    void OnBecameInvisible()
    {
       visible = false;
    }
    void OnBecameVisible()
    {
        visible = true;
    }
}
