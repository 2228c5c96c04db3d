using UnityEngine;

/// <summary>
/// Sits on the main camera and shows the plane that the player chose on the player's plane sprite.
/// </summary>
public class InAppPurchase : MonoBehaviour
{
    public Sprite[] planes;
    public SpriteRenderer playerPlane;

    // The chosen plane's index is kept in PlayerPrefs; it is the first until another is chosen.
    public void SelectThePlane()
    {
        playerPlane.sprite = planes[PlayerPrefs.GetInt("plane")];
    }
}
