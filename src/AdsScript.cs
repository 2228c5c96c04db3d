using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad at game over. Other scripts reach it through the static instance; counter counts the
/// game overs of the run.
/// </summary>
public class AdsScript : MonoBehaviour
{
    public static AdsScript instance;
    public int counter;
    public Button reviveBtn;

    void Awake()
    {
        instance = this;
    }

    // Called when the game over popup opens.
    public void CheckAd()
    {
        counter++;
        Advertisement.Show();
    }
}
