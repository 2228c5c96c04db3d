/*
 * Runs a simpler player plane with no win condition. Update handles pausing and fire-button
 * shooting, the trigger callbacks apply enemy hits and pickups, and OnGUI shows health and ammo
 * until health drops to 0 or below. After that, showGUI turns false for good, and OnGUI shows the
 * lose screen, which freezes time and loads the menu on a click.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour 
{
    public int health = 100;
    public int ammo = 50;
    public static int score;
    public static int enemykilled;
    private int shotsfired = 0;
    public GameObject Weapon1Bullet;
    private bool showGUI = true;
    private bool gun1=true;
    private bool paused;
    private bool endSoundPlayed;
    public AudioClip AmmoSound;
    public AudioClip ScoreSound;
    public AudioClip DieSound;
    public Texture EndGameFullScreen;
    public Texture EndGameScoreBoard;
    public Texture WinGameFullScreen;
    public Texture WinGameScoreBoard;
	public AudioClip EndGameSound;
	public AudioClip WinGameSound;

	Vector3 mouseViewportCoordinates;
    Vector3 mouseWorldCoordinates;

    public GUIStyle BlockText = new GUIStyle();


    // Use this for initialization
    void Start()
    {
        // Score and kills are static and outlive a scene reload, so each run resets them; health
        // is not reset here and starts from its field value.
        score = 0;
        enemykilled = 0;
        // Restores the 0.02 s physics step that the lose screen sets to 0.
        Time.fixedDeltaTime = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            paused = !paused;
        }
        if (paused)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }

        if (Input.GetMouseButtonDown(0))
        {
            gun1 = true;
        }

        if (gun1)
        {
            RaycastHit hit;
            // Shooting needs a 3D collider tagged firebutton under the pointer, a click this
            // frame, ammo left and no pause.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.transform.tag == "firebutton" && Input.GetMouseButtonDown(0) && ammo > 0 && !paused)
                {
                    shotsfired++;
                    ammo--;
                    Instantiate(Weapon1Bullet, GameObject.FindGameObjectWithTag("shooter").transform.position, transform.rotation);
                }
            }
        }

        if (!paused)
        {
            // Once health reaches 0 or less while unpaused, showGUI goes false and nothing sets it
            // back.
            if (health > 0)
            {
            }
            else
            {
                showGUI = false;
            }
        }

    }

    void OnTriggerEnter2D(Collider2D otherObject)
    {
        if (otherObject.tag == "enemy")
        {
            // Each enemy hit takes 100: from the starting 100, one hit gives 0 and a second gives
            // -100, which is why OnGUI tests health <= 0.
            health -= 100;
            GetComponent<AudioSource>().PlayOneShot(DieSound, 2.7F);
        }

        if (otherObject.tag == "ammo")
        {
            // An ammo pickup adds 5 rounds and is then destroyed.
            ammo++;
            ammo++;
            ammo++;
            ammo++;
            ammo++;
            GetComponent<AudioSource>().PlayOneShot(AmmoSound, 7.7F);
            Destroy(otherObject.gameObject);
        }

        if (otherObject.tag == "score")
        {
            score++;
            GetComponent<AudioSource>().PlayOneShot(ScoreSound, 7.7F);
            Destroy(otherObject.gameObject);
        }
    }


    void OnGUI()
    {
        if (showGUI)
        {
            GUI.color = Color.red;
            GUI.Label(new Rect(30, 133, 100, 25), "<b>Health:</b>"+health);
            GUI.Label(new Rect(30, 163, 100, 25), "<b>Ammo:</b>"+ammo);
            GUI.color = new Color(1, 1, 1, 0.1f);
        }

        else if (health <= 0)
        {

            ammo = 0;

            Destroy(GameObject.FindWithTag("skin"));

			if (!endSoundPlayed) { endSoundPlayed = true; GetComponent<AudioSource>().PlayOneShot(EndGameSound, 1.0F); }

            GUI.DrawTexture(new Rect((Screen.width / 2 - 508), Screen.height / 5 - 741.5f, 1900, 1925), EndGameFullScreen, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect((Screen.width / 2 - 248), Screen.height / 2 - 401.5f, 500, 695), EndGameScoreBoard, ScaleMode.ScaleToFit, true, 0);


            if (Input.GetMouseButtonDown(0)) { Application.LoadLevel("Menu"); }

            ammo = 0;

            if (Time.timeScale == 1)
            {
                Time.timeScale = 0.0f;
            }
            else { Time.timeScale = 0.0f; }

            // With a time scale of 0, this sets the fixed step to 0.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

        }
    }
}
