/*
 * Runs the player plane for a level that can be won or lost. Update handles pausing and
 * fire-button shooting and detects the end of play, while the trigger callbacks apply pickups,
 * enemy hits and wall warnings. Update and OnGUI share state through showGUI and health: once
 * showGUI turns false, OnGUI shows the lose screen when health is exactly 0 and the win screen
 * otherwise.
 */
using UnityEngine;

public class PlaneFullScript : MonoBehaviour
{
	public int health = 100;
    public int ammo = 50;
    /// <summary>
    /// Static, so the count outlives a scene reload; Start zeroes it for each new run.
    /// </summary>
    public static int score = 0;
    public static int enemykilled;
    private int shotsfired = 0;
    public GameObject Weapon1Bullet;
    private bool showGUI = true;
    private bool gun1 = true;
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
    public GUIStyle guiStyle = new GUIStyle();
    public GUIStyle guiStyle2 = new GUIStyle();
    public GUIStyle BlockText = new GUIStyle();

	float depth = 0;
    bool showName;
    /// <summary>
    /// When this is 0 or less while health is above 0 and the game is unpaused, Update ends play
    /// and OnGUI shows the win screen.
    /// </summary>
    public static int numberofasteroids;
	
	// Use this for initialization
	void Start () 
	{
        score = 0;
        enemykilled = 0;
        health = 100;
        // Restores the 0.02 s physics step, since the lose screen sets it to 0 by scaling with a
        // zero time scale.
        Time.fixedDeltaTime = 0.02f;

	}

    
	// Update is called once per frame
	void Update () 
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
            // Physics.Raycast is 3D, so the fire button needs a 3D collider tagged firebutton to
            // be hit.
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
            // Play continues only while the plane is alive and numberofasteroids is positive;
            // otherwise showGUI goes false and stays false, switching OnGUI to an end screen.
            if (health > 0 && numberofasteroids > 0)
            {
                Vector3 mouse_position = Input.mousePosition;
                Vector3 object_post = Camera.main.ScreenToWorldPoint(mouse_position);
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
            // Any enemy contact kills outright by setting health to exactly 0, which the lose
            // branch of OnGUI tests for.
            health = 0;
            GetComponent<AudioSource>().PlayOneShot(DieSound, 2.7F);
		}

        // Each tag check is separate; an ammo pickup adds 5 rounds, so 50 becomes 55, and the
        // pickup is then destroyed.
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

        if (otherObject.tag == "Wall")
        {
            // Shows the TURN BACK label; any trigger exit, not only leaving the wall, clears it.
            showName = true;

        }
	}

    void OnTriggerExit2D() { showName = false; }


	/// <summary>
	/// OnGUI can run several times per frame, so the end-screen branches repeat their Destroy and
	/// drawing for as long as they are shown; their sound plays once.
	/// </summary>
	void OnGUI()
	{

        if (showName)
        {
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), "TURN BACK", BlockText);
        }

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
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle);
        }
        else if (health == 0)
        {

            // Lose screen: reached when showGUI is false and health is exactly 0; it empties ammo,
            // removes the object tagged skin, and a click loads the Menu scene.
            ammo = 0;

            Destroy(GameObject.FindWithTag("skin"));

			if (!endSoundPlayed) { endSoundPlayed = true; GetComponent<AudioSource>().PlayOneShot(EndGameSound, 1.0F); }
			

            GUI.DrawTexture(new Rect((Screen.width / 2 - 908), Screen.height / 5 - 1741.5f, 2900, 2925), EndGameFullScreen, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect((Screen.width / 2 - 248), Screen.height / 2 - 401.5f, 500, 695), EndGameScoreBoard, ScaleMode.ScaleToFit, true, 0);
            guiStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle2);

            
            if (Input.GetMouseButtonDown(0)) {Application.LoadLevel("Menu");} 

            ammo = 0;

            if (Time.timeScale == 1) 
            {
                Time.timeScale = 0.0f;
            }
            else{Time.timeScale = 0.0f;}

            // The fixed step follows the time scale; with a time scale of 0 this sets it to 0,
            // which Start later restores.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

        }
        else
        {
			// Win screen: reached when showGUI is false and health is not 0, such as when
			// numberofasteroids runs out while the plane is alive.
			if (!endSoundPlayed) { endSoundPlayed = true; GetComponent<AudioSource>().PlayOneShot(WinGameSound, 1.0F); }



			GUI.DrawTexture(new Rect((Screen.width / 2 - 508), Screen.height / 5 - 741.5f, 1900 , 1925), WinGameFullScreen, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect((Screen.width / 2 - 248), Screen.height / 2 - 401.5f, 500, 695), WinGameScoreBoard, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(Screen.width / 2 - 48, Screen.height / 2 - 34.5f, 40, -210), " " + score, guiStyle2);
            if (Input.GetMouseButtonDown(0)) { var level = Application.loadedLevel; Debug.Log(level);
                // Loads the next scene by build index and wraps to 0 after the last: with 3
                // scenes, index 2 loads scene 0.
                if (level < Application.levelCount - 1)
                {
                    Application.LoadLevel(level + 1);
                }
                else
                {
                    Application.LoadLevel(0);
                }
            } 
        }

    }
}
