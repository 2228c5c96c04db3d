/*
 * Handles pickups touched by the player plane, writing into PlaneController's shared counters and
 * MenuHandler's UI. Start resets score, kills and health on the controller, so PlaneController's
 * Awake must already have set its instance. Collecting a score pickup also destroys its arrow,
 * asks Generator2 for a replacement pickup and adds one to a persisted score total.
 */
using UnityEngine;

public class PlaneArcadeScript : MonoBehaviour
{
    public static PlaneArcadeScript instance;

    public AudioClip AmmoSound;
    public AudioClip ScoreSound;
    public AudioClip EndGameSound;
    public AudioClip WinGameSound;
    bool gun1 = true;

    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        PlaneController.instance.score = 0;
        PlaneController.instance.enemykilled = 0;
        PlaneController.instance.health = 100;
    }
    void OnTriggerEnter2D(Collider2D otherObject)
    {
        if (otherObject.tag == "ammo")
        {
            // Five increments give five rounds per ammo pickup.
            PlaneController.instance.ammo++;
            PlaneController.instance.ammo++;
            PlaneController.instance.ammo++;
            PlaneController.instance.ammo++;
            PlaneController.instance.ammo++;
            if (MenuHandler.instance.music)
            {
                GetComponent<AudioSource>().PlayOneShot(AmmoSound, 7.7F);

            }

            Destroy(otherObject.gameObject);
        }

        if (otherObject.tag == "score")
        {
            PlaneController.instance.score++;
            MenuHandler.instance.score.text = PlaneController.instance.score.ToString();
            if (MenuHandler.instance.music)
            {
                GetComponent<AudioSource>().PlayOneShot(ScoreSound, 7.7F);
            }
            Destroy(otherObject.GetComponent<ScoreHandler>().arrow);
             Destroy(otherObject.gameObject);
            Generator2.instance.GeneratePowerups();
            // This PlayerPrefs total accumulates across runs, unlike the per-run score field.
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 1);
        }
    }
}
