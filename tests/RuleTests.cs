/*
 * Checks the numeric rules under both the arcade scene and the IMGUI levels: stick scaling and
 * clamping, ammo and kill counting, the timer's carry and one-time achievements, the fifty-kill
 * steps, the asteroid count across reloads and the wrap after the last level. GetTime is called by
 * reflection, and the static scene list is edited and then restored.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules that the game rests on.
public class RuleTests : GameTest
{
    [Fact]
    public void SticksClampToTheRimAndGiveTheHeadingAngle()
    {
        Do("scene 1", "stick 50 0");
        Joystick fixedStick = Object.FindObjectsOfType<Joystick>()[0];
        Assert.Equal((0.5f, 0f), (fixedStick.Horizontal, fixedStick.Vertical));
        Do("stick 300 400");
        // The radius is 100 pixels: 50 gives 0.5, and 300 400, 500 long, is scaled back to the rim
        // as 0.6 0.8 with the handle 100 out.
        Assert.Equal((0.6f, 0.8f), (fixedStick.Horizontal, fixedStick.Vertical));
        Assert.Equal(100, fixedStick.handle.anchoredPosition.magnitude, 3);
        Do("stick release");
        Assert.Equal(0, fixedStick.Horizontal);

        Do("scene 0");
        StartRun();
        VariableJoystick stick = VariableJoystick.instance;
        Do("stick 0 40");
        // The heading angle is 0 straight up, -90 to the right and 90 to the left.
        Assert.Equal((0f, 0.4f, 0f), (stick.Horizontal, stick.Vertical, stick.angle));
        Do("stick 500 0");
        Assert.Equal((-90f, 100f), (stick.angle, stick.handle.anchoredPosition.x));
        Do("stick -10 0");
        Assert.Equal(90, stick.angle);
        Do("stick release");
        Assert.False(stick.movingJoyStick);
        // On release input and handle go to zero but the angle keeps its last value, which is how
        // the plane holds its heading.
        Assert.Equal((0f, 0f, 90f), (stick.Horizontal, stick.handle.anchoredPosition.x, stick.angle));
    }

    [Fact]
    public void NoShotAtZeroAmmo()
    {
        StartRun();
        Plane.ammo = 0;
        Do("tap Fire");
        Assert.Equal((0, 0), (Plane.ammo, Tagged("bullet")));
        Do("scene 3");
        Player.GetComponent<PlaneScript>().ammo = 0;
        Do("click 584 192");
        Assert.Equal(0, Tagged("bullet"));
    }

    [Fact]
    public void OneMissileCountsOneKillOnly()
    {
        StartRun();
        Menu.RemoveDeletables();
        Object.Instantiate(Generator2.instance.enemy, Ahead(4), Quaternion.Euler(0, 0, 180));
        Do("tap Fire", "wait 0.3", "tap Fire", "wait 0.5");
        // Two shots at one missile: ammo 5 to 3, yet one kill.
        Assert.Equal((1, 3), (Plane.enemykilled, Plane.ammo));
    }

    [Fact]
    public void TimerCarriesIntoMinutesAndHoursAndEachAchievementUnlocksOnce()
    {
        StartRun();
        // GetTime is private; each call adds one second.
        MethodInfo tick = typeof(MenuHandler).GetMethod("GetTime", BindingFlags.NonPublic | BindingFlags.Instance);
        void Ticks(int n) { for (int i = 0; i < n; i++) tick.Invoke(Menu, null); }
        Ticks(29);
        Assert.DoesNotContain("LEARNING_TO_SURVIVE", Log);
        Ticks(1);
        Assert.Contains("LEARNING_TO_SURVIVE", Log);
        Ticks(269);
        Assert.DoesNotContain("EXPERT_AT_SURVIVAL", Log);
        Ticks(1);
        Assert.Contains("EXPERT_AT_SURVIVAL", Log);
        // Ticks now total 3661, one hour, one minute and one second, and neither achievement is
        // reported again.
        Ticks(3361);
        Assert.Equal("01 : 01 : 01", Menu.time.text);
        Assert.Equal(1, Count("LEARNING_TO_SURVIVE", Log));
        Assert.Equal(1, Count("EXPERT_AT_SURVIVAL", Log));
    }

    /// <summary>
    /// The two missiles hit each other, so kills go from killsBefore to killsBefore + 2.
    /// </summary>
    static void Collide(int killsBefore)
    {
        MenuHandler.instance.RemoveDeletables();
        PlaneController.instance.enemykilled = killsBefore;
        Vector3 at = PlaneController.instance.transform.position + new Vector3(-8, 0, 0);
        Spawn(Generator2.instance.enemy, at);
        Spawn(Generator2.instance.enemy, at);
        Do("wait 0.1");
    }

    [Fact]
    public void FiftyKillAchievementMovesOnlyPastTheBest()
    {
        StartRun();
        PlayerPrefs.SetInt("achievement_50_down_increment", 10);
        // With the best at 10, kills 9 and 10 add no step; kills 11 and 12 add two and raise the
        // best to 12.
        Collide(8);
        Assert.Equal(0, Count("achievement_50_down_increment", Log));
        Collide(10);
        Assert.Equal(2, Count("achievement_50_down_increment", Log));
        Assert.Equal(12, PlayerPrefs.GetInt("achievement_50_down_increment"));
        Collide(49);
        Assert.Equal(1, Count("unlocked : YOUR_ACHIEVEMENT_50_DOWN_ID", Log));
        Assert.Equal(1, PlayerPrefs.GetInt("achievement_50_down"));
    }

    [Fact]
    public void AsteroidCountIsRightAfterAReload()
    {
        Do("scene 1", "click 584 192", "wait 0.5");
        Assert.Equal(2, PlaneFullScript.numberofasteroids);
        Do("click 616 1184");
        // Reloading sets the static count back to 3.
        Assert.Equal(3, PlaneFullScript.numberofasteroids);
    }

    [Fact]
    public void WinOnTheLastLevelWrapsToSceneZero()
    {
        // Removing scenes 2 and 3 leaves scene 1 last, so winning it and going on wraps to scene
        // 0.
        SceneManager.scenes.RemoveRange(2, 2);
        try
        {
            Do("scene 1", "click 584 192", "wait 0.5", "click 584 192", "wait 0.7", "click 584 192", "wait 0.9", "click 300 600");
            Assert.Equal(0, Application.loadedLevel);
        }
        finally
        {
            // The list is static and shared by every test, so it is rebuilt even when an assertion
            // fails.
            SceneManager.scenes.Clear();
            Scenes.Register();
        }
    }
}
