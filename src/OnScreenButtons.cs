/*
 * Draws two 71-pixel immediate-mode buttons near the bottom-left corner on each GUI pass: the
 * first loads scene index 0 and the second reloads the current scene.
 */
using UnityEngine;

public class OnScreenButtons : MonoBehaviour
{
	public GUIStyle HomeButtonTexture;
    public GUIStyle RestartButtonTexture;


    void OnGUI()
    {

        if (GUI.Button(new Rect(8, Screen.height - 81, 71, 71), string.Empty, HomeButtonTexture))
        {
			Application.LoadLevel(0);
		}

        if (GUI.Button((new Rect(78, Screen.height - 81, 71, 71)), string.Empty, RestartButtonTexture))
        {
			Application.LoadLevel(Application.loadedLevel);
        }
    }
}
