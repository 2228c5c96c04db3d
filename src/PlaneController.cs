/*
 * Moves the player plane and holds the run state (health, ammo, score, kills) that other scripts
 * read and write through the static instance. Update picks one of three modes from MenuHandler's
 * flags: joystick steering during play, flying straight up while the main menu is open, and
 * holding still facing up after game over. ResetPlayer clears spin and rotation after a run ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PlaneController : MonoBehaviour
{
    public float turnspeed = 100f;
    public VariableJoystick joystick;

    public float angle;

    public GameObject fireButton;
    public float speed;
    public int health = 100;
    public int ammo = 50;
    public int score;
    public int enemykilled;
    int shotsfired;

    public GameObject Weapon1Bullet;
    bool paused;

    Vector3 intPos = Vector3.zero;

    public Rigidbody2D rb;
    public GameObject sky;


    public static PlaneController instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.angularDrag = 2f;
    }

    public void ResetPlayer()
    {
        rb.angularVelocity = 0f;
        MenuHandler.instance.player.transform.eulerAngles = Vector3.zero;

        angle = 0f;
        rb.angularDrag = 0;
    }

    private void Update()
    {
        if (!MenuHandler.instance.gameOver)
        {
            Vector3 direction = (transform.right * joystick.Horizontal + transform.up * joystick.Vertical).normalized;
            // While the stick is held, each frame starts a one-second rotation tween toward the
            // stick angle, so the nose eases toward the input instead of snapping.
            if (VariableJoystick.instance.movingJoyStick)
            {
                angle = joystick.angle;
                transform.DOLocalRotate(new Vector3(0f, 0f, angle), 1f);
            }
            // Movement follows the joystick handle's up vector, not the plane's own facing.
            transform.Translate(joystick.handle.up * speed * Time.deltaTime);
        }
        else if (MenuHandler.instance.mainMenuOpen)
        {
            angle = 0f;
            transform.DOLocalRotate(new Vector3(0f, 0f, angle), 0f);
            transform.eulerAngles = Vector3.zero;
            transform.Translate(transform.up * speed * Time.deltaTime);
        }
        else if (MenuHandler.instance.gameOver)
        {
            angle = 0f;
            transform.DOLocalRotate(new Vector3(0f, 0f, angle), 0f);
            rb.angularVelocity = 0f;
            transform.eulerAngles = Vector3.zero;
            // A very high angular drag damps any remaining spin. ResetPlayer sets it back to zero.
            rb.angularDrag = 100f;
            transform.Translate(Vector3.zero);
        }
    }

    public void ResetStats()
    {
        health = 0;
        enemykilled = 0;
        score = 0;
        ammo = 0;
    }

    public void Shoot()
    {
        // Each shot costs one round. The bullet spawns at the object tagged shooter and takes the
        // plane's rotation.
        if (ammo > 0 && !paused)
        {
            shotsfired++;
            ammo--;
            Instantiate(Weapon1Bullet, GameObject.FindGameObjectWithTag("shooter").transform.position, transform.rotation);
        }

    }
}
