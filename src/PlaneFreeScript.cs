/*
 * Runs a self-contained plane mode with its own health, ammo and score and an immediate-mode HUD.
 * Update toggles pause with P through the time scale, fires a bullet when a left click's 3D
 * raycast lands on a collider tagged firebutton, and switches the HUD off once health reaches
 * zero. Trigger contacts with enemies zero health, while ammo and score pickups add to the
 * counters. OnGUI then draws one of three screens: the HUD, an end screen that freezes time when
 * health is zero, or a win screen that advances to the next scene on click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlaneFreeScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the value outlives scene loads and is shared by every instance. Start clears it
    /// in each new scene.
    /// </summary>
    public static int score;
    public static int enemykilled;
    int shotsfired;
    public GameObject Weapon1Bullet;
    bool paused;
    bool endSoundPlayed;
    public int health = 100;
    public int ammo = 50;
    bool showGUI = true;

    public AudioClip AmmoSound;
    public AudioClip ScoreSound;
    public AudioClip DieSound;
    Vector3 mouseViewportCoordinates;
    Vector3 mouseWorldCoordinates;

    public Texture HealthHUD;
    public Texture AmmoHUD;
    public Texture ScoreHUD;

    public Texture EndGameFullScreen;
    public Texture EndGameScoreBoard;
    public Texture WinGameFullScreen;
    public Texture WinGameScoreBoard;

    public AudioClip EndGameSound;
    public AudioClip WinGameSound;

    public GUIStyle guiStyle = new GUIStyle();
    public GUIStyle guiStyle2 = new GUIStyle();
    bool gun1 = true;

    float depth;
    // Use this for initialization
    void Start()
    {
        score = 0;
        enemykilled = 0;
        // Restores the default physics step, which the end screen scales down to zero.
        Time.fixedDeltaTime = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            paused = !paused;
        }

        // The time scale is set again every frame from the pause flag. A scale of 0 halts physics
        // and scaled time.
        if (paused)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        if (Input.GetMouseButtonDown(0))
        {
            gun1 = true;
        }
        if (gun1 == true)
        {

            RaycastHit hit;
            // A 3D Physics.Raycast finds only 3D colliders, so the fire button needs one for
            // clicks to shoot.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.transform.tag == "firebutton" && Input.GetMouseButtonDown(0) && ammo > 0 && !paused) //Mouse button LEFT
                {
                    shotsfired++;
                    ammo--;
                    Instantiate(Weapon1Bullet, GameObject.FindGameObjectWithTag("shooter").transform.position, transform.rotation);
                }

            }
        }



        if (paused == false)
        {
            if (health > 0)
            {
                Vector3 mousePos = Input.mousePosition;
                Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(mousePos);
            }
            else
            {
                // Turning off the HUD is what switches OnGUI to its end or win screen.
                showGUI = false;
            }

        }

    }
    void OnTriggerEnter2D(Collider2D otherObject)
    {

        if (otherObject.tag == "enemy")
        {
            health = 0;
            GetComponent<AudioSource>().PlayOneShot(DieSound, 2.7F);

        }
        if (otherObject.tag == "ammo")
        {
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
            guiStyle.alignment = TextAnchor.MiddleCenter;
            GUI.Label(new Rect(30, 133, 100, 25), "<b>Health: </b>" + health);
            GUI.Label(new Rect(30, 163, 100, 25), "<b>Ammo: </b>" + ammo);
            GUI.Label(new Rect(30, 193, 101, 25), "<b>Score: </b>" + score);
            GUI.Label(new Rect(30, 220, 101, 25), "<b>Enemy Killed: </b>" + enemykilled);
            mouseViewportCoordinates = Camera.main.ScreenToViewportPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, depth));
            mouseWorldCoordinates = Camera.main.ViewportToWorldPoint(mouseViewportCoordinates);
            guiStyle.normal.textColor = Color.white;
            guiStyle.alignment = TextAnchor.MiddleCenter;
            GUI.color = new Color(1, 1, 1, 0.1f);
            // Draws the score again at 10 percent opacity near the screen centre.
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle);
        }

        else if (health == 0)
        {

            ammo = 0;
            Destroy(GameObject.FindWithTag("skin"));
            // OnGUI runs more than once per frame, so this flag makes the end sound play only
            // once.
            if (!endSoundPlayed) { endSoundPlayed = true; GetComponent<AudioSource>().PlayOneShot(EndGameSound, 1F); }
            GUI.DrawTexture(new Rect(Screen.width / 2 - 508f, Screen.height / 5 - 741.5f, 1900, 1925), EndGameFullScreen, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 248, Screen.height / 2 - 401.5f, 500, 695), EndGameScoreBoard, ScaleMode.ScaleToFit, true, 0);
            guiStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle2);
            if (Input.GetMouseButtonDown(0))
            {
                Application.LoadLevel("Menu");
            }
            ammo = 0;
            // Time stops here, and the fixed step is scaled by the time scale, giving 0.02 × 0 = 0
            // while frozen.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            else
                Time.timeScale = 0;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }
        else
        {
            // Reached when the HUD is off and health is not exactly zero.
            if (!endSoundPlayed) { endSoundPlayed = true; GetComponent<AudioSource>().PlayOneShot(WinGameSound, 1F); }
            GUI.DrawTexture(new Rect(Screen.width / 2 - 508f, Screen.height / 5 - 741.5f, 1900, 1925), WinGameFullScreen, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 248, Screen.height / 2 - 401.5f, 500, 695), WinGameScoreBoard, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle2);
            if (Input.GetMouseButtonDown(0))
            {
                int currentLevel = Application.loadedLevel;
                Debug.Log(currentLevel);
                // Loads the next scene by build index, wrapping to the first scene after the last
                // one. For example, with 3 scenes, a click in scene 2 loads scene 0.
                if (currentLevel < Application.levelCount - 1)
                {
                    Application.LoadLevel(currentLevel + 1);
                }
                else
                {
                    Application.LoadLevel(0);
                }
            }
        }
    }
}
