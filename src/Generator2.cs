/*
 * Spawns enemies and pickups around the player. CountDown starts a self-repeating enemy chain and
 * places one score pickup. Each GenerateEnemies call puts one enemy just outside a chosen side of
 * the player, then uses a DOTween timer to call itself again three seconds later, and the chain
 * stops once MenuHandler reports game over. Other scripts reach the generator through the static
 * instance set in Awake.
 */
using UnityEngine;
using DG.Tweening;

public class Generator2 : MonoBehaviour
{
    public GameObject enemy;
    public GameObject score;
    public GameObject ammo;
    public GameObject clouds;
    public GameObject scoreArrowsParent;
    private int enemies=1;
    public static Generator2 instance;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }

    /// <summary>
    /// Each call starts another independent enemy chain alongside any chain already running.
    /// </summary>
    public void CountDown()
    {
        GenerateEnemies();
        GeneratePowerups();
    }

    void GenerateEnemies()
    {
        if (enemies >= 0)
        {
            enemies++;
            // Picks one of four sides: 0 above, 1 below, 2 right or 3 left of the player. The
            // offset ranges keep the spawn point several units away; for example, side 2 gives an
            // x offset between 12 and 15.
            int side = Random.Range(0, 4);
            float x = 0f;
            float y = 0f;
            switch (side)
            {
                case 0:
                    x = Random.Range(10f, -10f);
                    y = Random.Range(20f, 25f);
                    break;
                case 1:
                    x = Random.Range(10f, -10f);
                    y = Random.Range(-12f, -15f);
                    break;
                case 2:
                    x = Random.Range(12f, 15f);
                    y = Random.Range(-10f, 10f);
                    break;
                case 3:
                    x = Random.Range(-12, -15f);
                    y = Random.Range(-10f, 10f);
                    break;
                default:
                    break;
            }
            Vector3 pos = MenuHandler.instance.player.transform.localPosition + new Vector3(x, y, 0);
            Instantiate(enemy, pos, Quaternion.identity);
            float value = 0;
            // Tweening a throwaway value from 0 to 3 over 3 seconds serves as the delay, and the
            // completion callback checks the game-over flag.
            DOTween.To(t => value = t, 0, 3, 3).OnComplete(() =>
            {
                if (!MenuHandler.instance.gameOver)
                {
                    GenerateEnemies();
                }

            });
        }
    }

    public void GeneratePowerups()
    {
        float x = UnityEngine.Random.Range(5f, 10f);
        // Each axis gets an offset between -100 and 200 from the player, so a player at (0, 0) can
        // get a pickup anywhere from -100 to 200 on x and on y.
        float finalx = MenuHandler.instance.player.transform.localPosition.x + UnityEngine.Random.Range(-100f, 200f);
        float finaly = MenuHandler.instance.player.transform.localPosition.y + UnityEngine.Random.Range(-100f, 200f);
        int itemtospawn = 0;
        Vector3 pos = new Vector3(finalx, finaly, 0);
        if (itemtospawn == 1)
        {
            Instantiate(ammo, pos, Quaternion.identity);
        }
        else if (itemtospawn < 10000000)
        {
            Instantiate(score, pos, Quaternion.identity);
        }
    }
}
