using UnityEngine;

public class MenuButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Needs a collider on this object for OnMouseDown to fire. Loads the scene named "Menu".
    /// </summary>
    void OnMouseDown()
    {
        Application.LoadLevel("Menu");
    }
}
