/*
 * Loads the IMGUI level scenes by name or index and plays them through clicks, keys, swipes and
 * the on-screen stick, reading the outcome mostly from what OnGUI drew and the sounds logged.
 * Screen points are fixed: Fire is the fire button, 300 600 the button on the win or lose screen,
 * and the corner points each level's home and restart buttons.
 */
using UnityEngine;
using Xunit;

// What the IMGUI level scenes offer, one test each.
public class LevelTests : GameTest
{
    const string Fire = "click 584 192";

    [Fact]
    public void PlaneFullLevelIsWonByShootingEveryAsteroid()
    {
        Do("scene PlaneFull");
        Assert.Equal(3, PlaneFullScript.numberofasteroids);
        Do(Fire, "wait 0.5", Fire, "wait 0.7");
        // Two of the three asteroids shot and two shots spent, 50 down to 48.
        Assert.Contains("Ammo: </b>48", Gui);
        Assert.Contains("Enemy Killed: </b>2", Gui);
        Do(Fire, "wait 0.9");
        Assert.Contains("WinGameFullScreen", Gui);
        // The win sound is logged once only, and continuing loads level 2.
        Assert.Equal(1, Count("sound: WinGameSound", Log));
        Do("click 300 600");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PlaneFullLevelWarnsAtAWallLosesToAnEnemyAndPauses()
    {
        Do("scene PlaneFull", "stick 100 0", "wait 1.8");
        Assert.Contains("TURN BACK", Gui);
        Do("key P", "wait 1");
        // Key P pauses with timeScale 0, and the stick then moves nothing.
        Assert.Equal(0, Time.timeScale);
        float x = Player.position.x;
        Do("stick -100 0", "wait 1");
        Assert.Equal(x, Player.position.x);
        Do("key P", "wait 3.5");
        Assert.Contains("EndGameFullScreen", Gui);
        Assert.True(GameObject.FindWithTag("skin") == null);
        Assert.Equal(1, Count("sound: EndGameSound", Log));
        Do("click 300 600");
        // Leaving for the menu loads scene 0 and restores fixedDeltaTime to 0.02.
        Assert.Equal((0, 0.02f), (Application.loadedLevel, Time.fixedDeltaTime));
    }

    [Fact]
    public void PlaneFreeLevelPicksUpAndLosesBackToMenu()
    {
        Do("scene PlaneFree", "stick 100 0", "wait 1.3");
        // Flying right for 1.3 seconds collects pickups: 55 ammo and a score of 1.
        Assert.Contains("Ammo: </b>55", Gui);
        Assert.Contains("Score: </b>1", Gui);
        Do(Fire);
        Assert.Contains("Ammo: </b>54", Gui);
        Do("stick -100 0", "wait 2.5");
        Assert.Contains("EndGameScoreBoard", Gui);
        Assert.Contains("sound: DieSound", Log);
        Assert.Equal(1, Count("sound: EndGameSound", Log));
        Do("click 300 600", "wait 1.1");
        Assert.Equal((0, 0.02f), (Application.loadedLevel, Time.fixedDeltaTime));
        Assert.True(MenuHandler.instance.playButton.gameObject.activeSelf);
    }

    [Fact]
    public void PlaneLevelEnemyHitTakesAllHealth()
    {
        Do("scene Plane", Fire);
        Assert.Contains("Health:</b>100", Gui);
        Assert.Contains("Ammo:</b>49", Gui);
        Do("stick 100 0", "wait 0.5");
        // 49 to 54 while flying right: an ammo pickup adds 5.
        Assert.Contains("Ammo:</b>54", Gui);
        Do("stick -100 0", "wait 2");
        Assert.Equal(0, Player.GetComponent<PlaneScript>().health);
        Assert.Contains("EndGameFullScreen", Gui);
        Assert.Equal(1, Count("sound: EndGameSound", Log));
        Do("click 300 600");
        Assert.Equal((0, 0.02f), (Application.loadedLevel, Time.fixedDeltaTime));
    }

    [Fact]
    public void LevelButtonsGoHomeAndRestart()
    {
        // In scene 3 restart is at 110 40 and home at 40 40; restart reloads the same level with
        // the plane back at x 0.
        Do("scene 3", "stick 100 0", "wait 0.5", "click 110 40");
        Assert.Equal((3, 0f), (Application.loadedLevel, Player.position.x));
        Do("click 40 40");
        Assert.Equal(0, Application.loadedLevel);
        // Scene 2 has them at the bottom: restart 616 1184, home 104 1184.
        Do("scene 2", "stick 100 0", "wait 0.5", "click 616 1184");
        Assert.Equal((2, 0f), (Application.loadedLevel, Player.position.x));
        Do("click 104 1184");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CrosshairHidesTheCursorAndFollowsTheMouse()
    {
        Do("scene 1", "click 300 1000");
        Assert.False(Cursor.visible);
        // The 65-wide crosshair starts 32 left of the 300 clicked, centered on the mouse in x.
        Assert.Contains("texture (268, 253, 65, 55) Crosshair", Gui);
    }

    [Fact]
    public void SwipeTurnsTheLevelPlane()
    {
        Do("scene 1", "swipe 10 0");
        // A 10-pixel swipe turns the plane 5 degrees clockwise, to 355.
        Assert.Equal(355, Player.eulerAngles.z, 1);
    }

    [Fact]
    public void PlayerExampleMovesOnFixedAndFloatingSticks()
    {
        Do("scene 1", "stick 50 0", "wait 0.5");
        Assert.Equal(1.5f, Player.position.x, 1);
        Do("scene 2");
        Joystick stick = Object.FindObjectsOfType<Joystick>()[0];
        // The floating stick is hidden until touched, and a touch shows it with zero input.
        Assert.False(stick.background.gameObject.activeSelf);
        Do("stick 0 0");
        Assert.True(stick.background.gameObject.activeSelf);
        Assert.Equal(0, stick.Horizontal);
        Do("stick -30 0", "wait 0.5");
        // 30 pixels of the 100-pixel radius gives -0.3, and 0.5 seconds of it moves the plane 1.5
        // units left.
        Assert.Equal(-0.3f, stick.Horizontal, 3);
        Assert.Equal(-1.5f, Player.position.x, 1);
        Do("stick release");
        Assert.False(stick.background.gameObject.activeSelf);
    }

    [Fact]
    public void LookatTurnsTowardItsTarget()
    {
        Do("scene 1");
        Transform watcher = Find("Watcher").transform;
        float before = Vector3.Angle(watcher.forward, Player.position - watcher.position);
        Do("wait 0.5");
        float after = Vector3.Angle(watcher.forward, Player.position - watcher.position);
        Do("wait 3");
        // The watcher starts over 80 degrees off the player, turns toward it and is within one
        // degree after 3.5 seconds.
        Assert.True(before > 80 && after < before);
        Assert.InRange(Vector3.Angle(watcher.forward, Player.position - watcher.position), 0, 1);
    }
}
