/*
 * Drives a homing missile that steers toward the object tagged Player each frame and reacts to
 * three kinds of trigger contact. Hitting the player ends the run: it zeroes the plane's health,
 * sets MenuHandler's gameOver flag and, 1.7 seconds later, calls GameOver, which resets the plane
 * and shows the game-over popup. Being hit by a bullet or touching an enemy counts as a kill,
 * plays the blast animation, stops the missile and destroys it after a delay. The enemy case also
 * updates Play Games achievements and the kill labels.
 */
using UnityEngine;
using System;
using DG.Tweening;


public class Missles : MonoBehaviour
{
    public AudioClip ExplosionSound;
    public Transform target;
    public Transform missile;
    public GameObject blast;
    Rigidbody2D rb;
    /// <summary>
    /// Set by every handled contact. Update checks it last, so a missile that has hit something
    /// stays still even though the steering code above still runs.
    /// </summary>
    bool missileHit = false;
    public int direction;
    public float minSpeed = 7;
    public float maxSpeed = 10;
    float speed = 9; 
    float rotateSpeed = 200f;
    float angle;



    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        rb = GetComponent<Rigidbody2D>();
        // The missile runs one unit faster than the plane's speed at spawn time, so it closes on a
        // plane flying straight at that speed.
        speed = PlaneController.instance.speed + 1;
    }


    void OnTriggerEnter2D(Collider2D otherObject)
    {


        if (otherObject.tag == "Player")
        {

            missileHit = true;
            PlaneController.instance.health = 0;
            if (MenuHandler.instance.music)
            {
                GetComponent<AudioSource>().PlayOneShot(ExplosionSound, 0.7F);
            }

            blast.GetComponent<Animator>().enabled = true;
            MenuHandler.instance.gameOver = true;
           

            otherObject.transform.Find("Blast").GetComponent<Animator>().enabled = true;
            // Saves this run's kill count as the best so far before the game ends, because the
            // same key backs the highest-kills label.
            if (PlaneController.instance.enemykilled > PlayerPrefs.GetInt("achievement_50_down_increment"))
            {
                PlayerPrefs.SetInt("achievement_50_down_increment", PlaneController.instance.enemykilled);
            }
            otherObject.transform.Find("Controller").gameObject.SetActive(false);
            transform.Find("Sprite").gameObject.SetActive(false);
            Invoke("GameOver", 1.7f);
        }

        if (otherObject.tag == "bullet")
        {
            missileHit = true;
            PlaneController.instance.enemykilled++;
            // Disabling the collider stops further trigger calls while the blast plays out.
            GetComponent<BoxCollider2D>().enabled = false;
            Destroy(otherObject.gameObject);
            MenuHandler.instance.kills.text = PlaneController.instance.enemykilled.ToString();
            blast.GetComponent<Animator>().enabled = true;

            DOTween.To(x => rb.angularVelocity = x, rb.angularVelocity, 0, 0.5f)
            .OnComplete(() =>
            {
                rb.velocity = Vector2.zero;
                gameObject.transform.Find("Sprite").gameObject.SetActive(false);
            });
            Invoke("DestroyThisMissile", 1.7f);
        }

        if (otherObject.tag == "enemy")
        {
            missileHit = true;
            PlaneController.instance.enemykilled++;
            GetComponent<BoxCollider2D>().enabled = false;
            if (MenuHandler.instance.music)
            {
                MenuHandler.instance.transform.GetComponent<AudioSource>().PlayOneShot(ExplosionSound, 0.7F);
            }
            blast.GetComponent<Animator>().enabled = true;
            if (PlaneController.instance.enemykilled >= 5 && PlayerPrefs.GetInt("achievement_5_down") != 1)
            {
                PlayGamesScript.instance.UnlockAchievement(GPGSIds.achievement_5_down);
                PlayerPrefs.SetInt("achievement_5_down", 1);
            }
            if (PlayerPrefs.GetInt("achievement_50_down") != 1)
            {
                // Progress is reported only when the kill count beats the stored best, so kills
                // below an earlier record are not counted again. For example, with a stored best
                // of 3, reaching kill 4 adds one step and stores 4.
                if (PlaneController.instance.enemykilled < 50 && PlaneController.instance.enemykilled > PlayerPrefs.GetInt("achievement_50_down_increment"))
                {
                    PlayGamesScript.instance.IncrementAchievement(GPGSIds.achievement_50_down, 1);
                    PlayerPrefs.SetInt("achievement_50_down_increment", PlaneController.instance.enemykilled);
                    Debug.Log("achievement_50_down_increment " + PlayerPrefs.GetInt("achievement_50_down_increment"));
                }
                if (PlaneController.instance.enemykilled >= 50)
                {
                    PlayGamesScript.instance.UnlockAchievement(GPGSIds.achievement_50_down);
                    PlayerPrefs.SetInt("achievement_50_down", 1);
                }
            }


            MenuHandler.instance.highestKills.text = "Highest kills : " + PlayerPrefs.GetInt("achievement_50_down_increment");
            rb.angularVelocity = 0;
            rb.velocity = Vector2.zero;
            gameObject.transform.Find("Sprite").gameObject.SetActive(false);
            MenuHandler.instance.kills.text = PlaneController.instance.enemykilled.ToString();
            Invoke("DestroyThisMissile", 2f);

        }
    }
    void DestroyThisMissile()
    {
        Destroy(gameObject);
    }

    void GameOver()
    {
        PlaneController.instance.ammo = 0;
        PlaneController.instance.ResetPlayer();
        MenuHandler.instance.ShowGameOverPopUp();
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!MenuHandler.instance.gameOver)
        {
            Vector2 direction = (Vector2)target.position - rb.position;
            direction.Normalize();
            // The z of the cross product is positive when the target lies to the right of the
            // nose. For example, up (0,1) and direction (1,0) give 1, so angular velocity becomes
            // -200 and the missile turns clockwise toward the target.
            float Crossproduct = Vector3.Cross(direction, transform.up).z;
            rb.angularVelocity = -Crossproduct * rotateSpeed;
            rb.velocity = transform.up * speed;
        }
        else
        {
            // After game over the missile keeps flying straight ahead without steering.
            rb.velocity = transform.up * speed;
            rb.angularVelocity = 0;
        }
        if (missileHit)
        {
            rb.velocity = Vector2.zero;
            rb.angularVelocity = 0;
        }

    }
}
