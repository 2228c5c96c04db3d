/*
 * Hides the system cursor and draws a crosshair texture centred on the mouse during each GUI pass.
 */
using UnityEngine;
 
public class CrosshairScript : MonoBehaviour
{
    public Texture2D Crosshair;
    public int CrosshairSizeX = 65;
    public int CrosshairSizeY = 55;
     
    void Start()
    {
        Cursor.visible = false;
    }
 
    void OnGUI()
    {
        // Integer halving: a width of 65 shifts the texture left by 32.
        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - CrosshairSizeX/2, Event.current.mousePosition.y - CrosshairSizeY/2, CrosshairSizeX, CrosshairSizeY), Crosshair);
    }
}
