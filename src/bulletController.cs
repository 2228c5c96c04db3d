/*
 * Moves the bullet along its local up axis and destroys it once it is off screen.
 */
using UnityEngine;

public class bulletController : MonoBehaviour
{
  void OnBecameInvisible() {
         Destroy(this.gameObject);
     }

    void Update()
    {
        transform.Translate(Vector3.up * 10 * Time.deltaTime);
    }
}
