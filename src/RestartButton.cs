/*
 * On click, reloads the current scene and restores a normal time scale and a 0.02 s physics step.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {

    void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
        if (Time.timeScale == 1)
        {
            Time.timeScale = 1.0f;
        }
        else { Time.timeScale = 1f; }
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
