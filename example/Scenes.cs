// The scenes, built in code as their scene files would hold them: objects, tags, components and
// the inspector fields that the scripts read. Art and sounds are blank placeholders with names.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder creates a scene's objects from nothing when SceneManager loads it. Templates sit
/// under an inactive "Prefabs" object, so their scripts never wake or update, and the scripts
/// receive the templates through fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The order sets the indexes that "scene N" and Application.LoadLevel use: Menu 0,
        // PlaneFull 1, PlaneFree 2, Plane 3. The three levels share Level and differ only in the
        // plane script and the stick type.
        SceneManager.scenes.Add(("Menu", Menu));
        SceneManager.scenes.Add(("PlaneFull", () => Level<PlaneFullScript, FixedJoystick>()));
        SceneManager.scenes.Add(("PlaneFree", () => Level<PlaneFreeScript, FloatingJoystick>()));
        SceneManager.scenes.Add(("Plane", () => Level<PlaneScript, FixedJoystick>()));
    }

    /// <summary>
    /// The position is set after parenting, so x and y are local. A child at (0, 300) under a panel
    /// at (360, 800) sits 300 above that panel. With ui set, the object gets a RectTransform, which
    /// Stick casts to.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", bool ui = false)
    {
        var o = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        o.tag = tag;
        o.transform.SetParent(parent, false);
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    // Adds a component with placeholders for the sounds, textures and sprites that it leaves empty.
    static T Add<T>(GameObject o) where T : Component, new()
    {
        T c = o.AddComponent<T>();
        // Only public fields whose declared type is exactly AudioClip, Texture, Texture2D or
        // Sprite get a placeholder, named after the field, and any value they held is replaced.
        // Arrays such as InAppPurchase.planes are not filled, so they are set by hand.
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D { name = f.Name });
            if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite { name = f.Name });
        }
        return c;
    }

    // A sprite with a trigger box, as the pickups, walls and targets have.
    static GameObject Thing(string name, Transform parent, float x, float y, string tag, float w = 1, float h = 1)
    {
        // A Thing has no body, so under Engine's trigger rule two Things never signal each other;
        // they are met by something with a Rigidbody2D, such as a bullet or the player. The scale
        // w, h gives its size.
        GameObject o = Obj(name, parent, x, y, tag);
        o.transform.localScale = new Vector3(w, h, 1);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        o.AddComponent<BoxCollider2D>();
        return o;
    }

    // A 3D box in front of the camera, for clicks.
    static GameObject Box(string name, Transform cam, float x, float y, float w, float h)
    {
        GameObject o = Obj(name, cam, x, y);
        // The boxes hang from the camera and so move with it. A local z of 10 on top of the
        // camera's -10 puts them at z 0 in front of it, where Engine.Click's 3D raycast finds them
        // before it tries the 2D boxes.
        o.transform.localPosition += new Vector3(0, 0, 10);
        o.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
        return o;
    }

    static Text Label(string name, Transform parent, float x, float y, string text)
    {
        Text t = Obj(name, parent, x, y, ui: true).AddComponent<Text>();
        t.text = text;
        return t;
    }

    // An image with its text on the first child, as the faded menu images have.
    static Image Panel(string name, Transform parent, float x, float y, string text)
    {
        GameObject o = Obj(name, parent, x, y, ui: true);
        // The label is made before the Image so that it is child 0; the menu reads it back with
        // GetChild(0) for the Total Score and Highest Kills texts.
        Label(name + " Text", o.transform, 0, 0, text);
        return o.AddComponent<Image>();
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction click)
    {
        // The object name and the label text are both the name, which is what Host's "tap"
        // matches. A null click leaves the button without a listener, as with Revive.
        Button b = Panel(name, parent, x, y, name).gameObject.AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    static GameObject Bullet(Transform prefabs)
    {
        // The "bullet" tag is what Asteroid's trigger checks, and the body lets the bullet's box
        // meet bodiless targets.
        GameObject b = Thing("Bullet", prefabs, 0, 0, "bullet", 0.2f, 0.4f);
        b.AddComponent<Rigidbody2D>();
        b.AddComponent<bulletController>();
        return b;
    }

    static T Stick<T>(Transform canvas) where T : Joystick, new()
    {
        T j = Obj("Joystick", canvas, 160, 240, ui: true).AddComponent<T>();
        j.background = (RectTransform)Obj("Background", j.transform, ui: true).transform;
        // The 200-pixel background makes a VariableJoystick reach full deflection 100 pixels from
        // its centre. The RectTransform casts hold because ui gives these objects one.
        j.background.sizeDelta = new Vector2(200, 200);
        j.background.gameObject.AddComponent<Image>().sprite = new Sprite { name = "Background" };
        j.handle = (RectTransform)Obj("Handle", j.background, ui: true).transform;
        j.handle.gameObject.AddComponent<Image>().sprite = new Sprite { name = "Handle" };
        return j;
    }

    static Camera MainCamera(Transform player)
    {
        // The camera starts over the player and is then moved back by myPos along z. The
        // MainCamera tag makes it Camera.main, which Engine uses for clicks and visibility.
        Camera cam = Obj("Main Camera", null, player.position.x, player.position.y, "MainCamera").AddComponent<Camera>();
        cam.orthographicSize = 10;
        CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
        follow.myPlay = player;
        follow.myPos = new Vector3(0, 0, -10);
        cam.transform.localPosition += follow.myPos;
        return cam;
    }

    // Scene 0: the arcade game with its main menu.
    static void Menu()
    {
        GameObject prefabs = Obj("Prefabs");
        // While inactive, nothing under this object wakes, starts or updates.
        prefabs.SetActive(false);
        GameObject bullet = Bullet(prefabs.transform);
        GameObject missile = Obj("Missile", prefabs.transform, tag: "enemy");
        missile.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        missile.AddComponent<BoxCollider2D>();
        missile.AddComponent<Rigidbody2D>();
        missile.AddComponent<AudioSource>();
        Obj("Sprite", missile.transform).AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Missile" };
        GameObject missileBlast = Obj("Blast", missile.transform);
        missileBlast.AddComponent<Animator>().enabled = false;
        Add<Missles>(missile).blast = missileBlast;
        GameObject star = Thing("Star", prefabs.transform, 0, 0, "score");
        star.AddComponent<Animator>();
        GameObject arrow = Obj("Score Arrow", prefabs.transform, ui: true);
        arrow.AddComponent<Image>().sprite = new Sprite { name = "Arrow" };
        // scoreArrow points at another template outside the star's tree, so Engine.Copy does not
        // remap it: every copy of the star refers to this same arrow template.
        star.AddComponent<ScoreHandler>().scoreArrow = arrow;
        GameObject ammo = Thing("Ammo", prefabs.transform, 0, 0, "ammo");

        GameObject player = Obj("Player", null, 0, -8.16f, "Player");
        SpriteRenderer planeSprite = Obj("Controller", player.transform).AddComponent<SpriteRenderer>();
        Obj("Blast", player.transform).AddComponent<Animator>().enabled = false;
        Obj("shooter", player.transform, 0, 1, "shooter");
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<AudioSource>();
        PlaneController plane = player.AddComponent<PlaneController>();
        plane.rb = player.AddComponent<Rigidbody2D>();
        plane.speed = 5;
        plane.Weapon1Bullet = bullet;
        Add<PlaneArcadeScript>(player);
        // One ammo pickup lies on the plane's way up from the start.
        Thing("Ammo", null, 0, -4, "ammo");

        Camera cam = MainCamera(player.transform);
        InAppPurchase shop = cam.gameObject.AddComponent<InAppPurchase>();
        shop.planes = new[] { new Sprite { name = "plane 1" }, new Sprite { name = "plane 2" } };
        shop.playerPlane = planeSprite;

        GameObject menuObject = Obj("MenuHandler");
        menuObject.AddComponent<AudioSource>();
        MenuHandler menu = Add<MenuHandler>(menuObject);
        menu.player = player;
        PlayGamesScript games = Obj("Play Games").AddComponent<PlayGamesScript>();
        AdsScript ads = Obj("Ads").AddComponent<AdsScript>();

        // The root must be named "Canvas". Host's OnScreen treats only that root's children as
        // screen-pixel UI, and Show skips those that lie off the screen.
        Transform canvas = Obj("Canvas", ui: true).transform;
        menu.mainMenu = Obj("Main Menu", canvas, ui: true);
        menu.mainMenuPanel = Obj("Main Menu Panel", menu.mainMenu.transform, 360, 800, ui: true);
        menu.mainMenuTitle = Panel("Title", menu.mainMenuPanel.transform, 0, 300, "PLANES");
        menu.totalScoreText = Panel("Total Score", menu.mainMenuPanel.transform, 0, 100, "").transform.GetChild(0).GetComponent<Text>();
        menu.highestKills = Panel("Highest Kills", menu.mainMenuPanel.transform, 0, 0, "Highest kills").transform.GetChild(0).GetComponent<Text>();
        menu.lowerMainMenuButtons = Obj("Lower Buttons", menu.mainMenu.transform, 360, 200, ui: true);
        Transform lower = menu.lowerMainMenuButtons.transform;
        menu.playButton = Btn("Play", lower, 0, 100, menu.OpenGameMenu);
        menu.storeButton = Btn("Shop", lower, -200, 0, menu.ShowShopPanel).gameObject;
        menu.soundButton = Btn("Sound", lower, 0, 0, menu.ControlSound).GetComponent<Image>();
        menu.soundButton.sprite = menu.musicOn;
        Btn("Exit", lower, 200, 0, menu.ExitGame);
        Btn("Achievements", lower, -100, -100, games.ShowAchievementsUI);
        Btn("Leaderboards", lower, 100, -100, games.ShowLeaderboardsUI);
        menu.shopPanel = Obj("Shop Panel", canvas, 360, 800, ui: true);
        Label("Shop Title", menu.shopPanel.transform, 0, 300, "Planes");
        menu.shopPanel.SetActive(false);

        menu.gameMenu = Obj("Game Menu", canvas, ui: true);
        menu.upperPanelInGame = Obj("Upper Panel", menu.gameMenu.transform, 360, 1200, ui: true);
        Transform upper = menu.upperPanelInGame.transform;
        menu.health = Label("Health", upper, -300, 0, "");
        menu.ammo = Label("Ammo", upper, -200, 0, "");
        menu.score = Label("Score", upper, -100, 0, "");
        menu.kills = Label("Kills", upper, 0, 0, "");
        menu.time = Label("Time", upper, 150, 0, "");
        Btn("Pause", upper, 300, 0, menu.Pause);

        menu.controlCanvas = Obj("Controls", canvas, ui: true);
        // The arcade plane reads this VariableJoystick, and the Fire button calls plane.Shoot, so
        // "tap Fire" shoots.
        plane.joystick = Stick<VariableJoystick>(menu.controlCanvas.transform);
        plane.fireButton = Btn("Fire", menu.controlCanvas.transform, 600, 240, plane.Shoot).gameObject;
        menu.dirScroll = Obj("Dir Scroll", menu.controlCanvas.transform, ui: true);

        menu.gameOverMenu = Obj("Game Over", canvas, 360, 640, ui: true);
        Transform over = menu.gameOverMenu.transform;
        Label("Timer Text", Obj("Time", over, 0, 200, ui: true).transform, 0, 0, "");
        Label("Score Text", Obj("Score", over, 0, 100, ui: true).transform, 0, 0, "");
        Btn("Restart", over, -150, -100, menu.RestartGame);
        Btn("Home", over, 150, -100, menu.OpenMainMenu);
        ads.reviveBtn = Btn("Revive", over, 0, -200, null);

        Generator2 generator = Obj("Generator").AddComponent<Generator2>();
        generator.enemy = missile;
        generator.score = star;
        generator.ammo = ammo;
        generator.scoreArrowsParent = Obj("Score Arrows", canvas, 50, 0, ui: true);
        // Indicator is a UI object at the root, not under Canvas. OnScreen therefore counts it as
        // a world object, and Show lists its image wherever it is.
        Obj("Indicator", null, ui: true).AddComponent<IndicatorController>().gameObject.AddComponent<Image>().sprite = new Sprite { name = "Arrow" };

        // The menu background: a plane flying up past a TOP wall between two cloud groups.
        var clouds = new List<GameObject> { Thing("Clouds 1", null, 0, 0, "Untagged", 10, 15), Thing("Clouds 2", null, 0, 15, "Untagged", 10, 15) };
        menu.topandBottonCloudGroups = clouds;
        Thing("TOP", Obj("Walls").transform, 0, 7.5f, "Wall", 20, 1);
        GameObject menuPlane = Thing("Menu Plane", null, 0, 0, "Untagged");
        menuPlane.AddComponent<Rigidbody2D>();
        // MenuPlane gets its own copy of the list, so changes to the menu's list do not reach it.
        menuPlane.AddComponent<MenuPlane>().topAndBottomcloudGroups = new List<GameObject>(clouds);
    }

    // The IMGUI levels: a player with one of the level scripts, targets, pickups, a wall and the
    // level buttons.
    static void Level<TPlane, TStick>() where TPlane : MonoBehaviour, new() where TStick : Joystick, new()
    {
        GameObject prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        GameObject bullet = Bullet(prefabs.transform);

        GameObject player = Obj("Player", null, 0, 0, "Player");
        Obj("skin", player.transform, 0, 0, "skin").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "skin" };
        Obj("shooter", player.transform, 0, 0.8f, "shooter");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<AudioSource>();
        // Every TPlane must have a public field named Weapon1Bullet. The constraint only promises
        // a MonoBehaviour, so the field is set by reflection.
        typeof(TPlane).GetField("Weapon1Bullet").SetValue(Add<TPlane>(player), bullet);
        player.AddComponent<MobileControls>();
        PlayerExample walker = player.AddComponent<PlayerExample>();
        walker.moveSpeed = 3;

        // The asteroids stand at y 4, 6 and 8. Each Awake adds one to
        // PlaneFullScript.numberofasteroids in every level, not only PlaneFull. The Drone, Ammo
        // and Star carry no script.
        for (int i = 0; i < 3; i++) Thing("Asteroid", null, 0, 4 + 2 * i, "enemy").AddComponent<Asteroid>();
        Thing("Drone", null, -4, 0, "enemy");
        Thing("Ammo", null, 2, 0, "ammo");
        Thing("Star", null, 3.5f, 0, "score");
        Thing("Wall", null, 6, 0, "Wall", 1, 40);
        Lookat watcher = Thing("Watcher", null, -3, 5, "Untagged").AddComponent<Lookat>();
        watcher.Target = player.transform;
        watcher.RotationSpeed = 2;

        Camera cam = MainCamera(player.transform);
        Add<CrosshairScript>(cam.gameObject);
        cam.gameObject.AddComponent<OnScreenButtons>();
        // These positions are local to the camera. Fire Button has no script, only the
        // "firebutton" tag, while the Menu and Restart boxes carry their own click scripts.
        Box("Fire Button", cam.transform, 3.5f, -7, 2, 2).tag = "firebutton";
        Box("Menu Button", cam.transform, -4, 8.5f, 2, 1).AddComponent<MenuButton>();
        Box("Restart Button", cam.transform, 4, 8.5f, 2, 1).AddComponent<RestartButton>();
        // The level's canvas holds only the stick and is named "Canvas" so that OnScreen treats it
        // as UI.
        walker.joystick = Stick<TStick>(Obj("Canvas", ui: true).transform);
    }
}
