/*
 * Drives scene 0 through the host's commands on a freshly started player, then checks the objects,
 * texts, PlayerPrefs and log that the menu, plane, spawners and Play Games scripts leave behind.
 * Most tests begin with StartRun, which lets the menu settle, taps Play and waits out the delay
 * before the run begins. Timings are pinned by checking just before and just after an event, as
 * 0.9 and 1.1 seconds do for the Play button. Kill, score and achievement checks set
 * PlaneController fields directly and spawn missiles where the test wants them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What scene 0, the arcade game, offers, one test each.
public class ArcadeTests : GameTest
{
    [Fact]
    public void MainMenuAtStart()
    {
        PlayerPrefs.SetInt("score", 7);
        // The Play button appears between 0.9 and 1.1 seconds after load: hidden after the first
        // wait, active after 0.2 more.
        Do("scene 0", "wait 0.9");
        Assert.False(Menu.playButton.gameObject.activeSelf);
        Do("wait 0.2");
        Assert.True(Menu.playButton.gameObject.activeSelf);
        Assert.Equal(200, Menu.lowerMainMenuButtons.transform.localPosition.y, 2);
        // The 7 stored before the scene loaded is shown as the lifetime score.
        Assert.Equal("7", Menu.totalScoreText.text);
        Assert.Equal("00 : 00 : 00", Menu.time.text);
        Assert.True(Menu.gameOver && Menu.mainMenuOpen && Menu.music);
        Assert.True(Player.position.y > -4 && Player.eulerAngles.z == 0);
        // No plane preference was stored here, and the sprite used is the one named plane 1.
        Assert.Equal("plane 1", Find("Controller").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("signed in", Log);
    }

    [Fact]
    public void PlayStartsTheRunASecondLater()
    {
        Do("wait 1.1", "tap Play", "wait 0.9");
        // Moved before the run begins, so the distance check below shows the first missile is
        // placed relative to where the plane is.
        Player.position = new Vector3(100, 100, 0);
        Assert.True(Menu.gameOver);
        Assert.Equal(0, Tagged("enemy"));
        Do("wait 0.2");
        Assert.False(Menu.gameOver);
        Assert.True(Menu.controlCanvas.activeSelf);
        Assert.Equal((1, 1), (Tagged("enemy"), Tagged("score")));
        Assert.InRange((GameObject.FindWithTag("enemy").transform.position - Player.position).magnitude, 10, 30);
        Do("wait 3");
        Assert.Equal("00 : 00 : 03", Menu.time.text);
        // Each missile spawned so far is either alive or counted as killed, two after three
        // seconds.
        Assert.Equal(2, Tagged("enemy") + Plane.enemykilled);
    }

    [Fact]
    public void SteeringTurnsThePlaneAndLettingGoKeepsTheHeading()
    {
        StartRun();
        // Holding the stick right for two seconds leaves a heading near 270 degrees, with the
        // plane's up along +x.
        Do("stick 100 0", "wait 2");
        Assert.InRange(Player.eulerAngles.z, 268, 272);
        Do("stick release");
        float x = Player.position.x;
        Do("wait 0.5");
        Assert.InRange(Player.eulerAngles.z, 268, 272);
        // After release the heading holds and the plane covers 2.5 units in 0.5 seconds, 5 units a
        // second.
        Assert.Equal(x + 2.5f, Player.position.x, 1);
    }

    [Fact]
    public void FireSpendsAmmoAndTheBulletFliesUntilOffScreen()
    {
        StartRun();
        Assert.Equal(5, Plane.ammo);
        Vector3 shooter = GameObject.FindWithTag("shooter").transform.position;
        Do("tap Fire");
        Assert.Equal(4, Plane.ammo);
        Transform bullet = GameObject.FindWithTag("bullet").transform;
        // The bullet starts 10/60 above the shooter, the 10 units a second measured below taken
        // over one sixtieth of a second.
        Assert.Equal(shooter.y + 10f / 60, bullet.position.y, 3);
        float y = bullet.position.y;
        Do("wait 0.5");
        Assert.Equal(y + 5, bullet.position.y, 1);
        Do("wait 4");
        Assert.Equal(0, Tagged("bullet"));
    }

    [Fact]
    public void MissilesHomeAndDieByBulletsAndByEachOther()
    {
        StartRun();
        Menu.RemoveDeletables();
        GameObject missile = Spawn(Generator2.instance.enemy, Player.position + new Vector3(12, 0, 0));
        Do("wait 0.3");
        // Spawned 12 to the right of a plane heading up, the missile has turned counterclockwise
        // toward it, by 10 to 180 degrees, within 0.3 seconds.
        Assert.InRange(missile.transform.eulerAngles.z, 10, 180);
        UnityEngine.Object.Destroy(missile);
        // Rotated 180 degrees, the missile sits 3 ahead facing the plane, in the path of the next
        // bullet.
        UnityEngine.Object.Instantiate(Generator2.instance.enemy, Ahead(3), Quaternion.Euler(0, 0, 180));
        Do("tap Fire", "wait 0.3");
        Assert.Equal("1", Menu.kills.text);
        GameObject hit = GameObject.FindGameObjectsWithTag("enemy").Last();
        // A hit missile stops at once and is gone two seconds after the shot.
        Assert.Equal(0, hit.GetComponent<Rigidbody2D>().velocity.magnitude);
        Do("wait 1.7");
        Assert.True(hit == null);

        // Two missiles on one point 8 to the left hit each other and each counts, taking 3 to 5
        // and passing the five-kill achievement once.
        Plane.enemykilled = 3;
        Spawn(Generator2.instance.enemy, Player.position + new Vector3(-8, 0, 0));
        Spawn(Generator2.instance.enemy, Player.position + new Vector3(-8, 0, 0));
        Do("wait 0.1");
        Assert.Equal(5, Plane.enemykilled);
        Assert.Equal(1, Count("YOUR_ACHIEVEMENT_5_DOWN_ID", Log));
        Assert.Equal(5, PlayerPrefs.GetInt("achievement_50_down_increment"));
        Assert.Equal("Highest kills : 5", Menu.highestKills.text);
        Do("tap Achievements");
        // Two steps, one for each of the two kills made here; RuleTests checks that only kills
        // past the stored best add a step.
        Assert.Contains("YOUR_ACHIEVEMENT_50_DOWN_ID: locked, 2 steps", Log);
    }

    [Fact]
    public void HitEndsTheRunWithThePopupAndAnAd()
    {
        StartRun();
        Menu.RemoveDeletables();
        Plane.enemykilled = 3;
        // Set to 100 so the drop to 0 shows a single hit takes all of it.
        Plane.health = 100;
        Do("wait 1");
        Spawn(Generator2.instance.enemy, Player.position);
        Do("wait 0.1");
        Assert.True(Menu.gameOver);
        Assert.Equal(0, Plane.health);
        Assert.True(Find("Blast").GetComponent<Animator>().enabled);
        // Once the run ends the stored best equals the 3 set above, though no kill was made.
        Assert.Equal(3, PlayerPrefs.GetInt("achievement_50_down_increment"));
        Do("wait 1.5");
        // The popup follows the hit after between 1.5 and 1.7 seconds.
        Assert.False(Menu.gameOverMenu.activeSelf);
        Do("wait 0.2");
        Assert.True(Menu.gameOverMenu.activeSelf);
        Assert.Equal("00 : 00 : 01", Find("Timer Text").GetComponent<Text>().text);
        Assert.Equal("0", Find("Score Text").GetComponent<Text>().text);
        Assert.Contains("ad: an ad is shown", Log);
        Assert.Equal(1, AdsScript.instance.counter);
    }

    [Fact]
    public void PickupsAddScoreAndAmmo()
    {
        StartRun();
        GameObject star = GameObject.FindWithTag("score");
        GameObject arrow = star.GetComponent<ScoreHandler>().arrow;
        star.transform.position = Ahead(1);
        // Star and ammo pickup both sit one unit ahead, so a single 0.1-second wait collects both.
        Spawn(Generator2.instance.ammo, Ahead(1));
        Do("wait 0.1");
        Assert.Equal((1, "1", 1), (Plane.score, Menu.score.text, PlayerPrefs.GetInt("score")));
        Assert.True(star == null && arrow == null);
        // A new star replaces the collected one, so the count stays 1; ammo goes from 5 to 10.
        Assert.Equal(1, Tagged("score"));
        Assert.Equal(10, Plane.ammo);
    }

    [Fact]
    public void ArrowsPointAtAStarOffScreenAndHideWhenItIsInView()
    {
        StartRun();
        Transform star = GameObject.FindWithTag("score").transform;
        // Far up and right out of view: the indicator sits in the top right of the viewport, 0.9
        // to 0.951 on both axes, pointing at the star within one degree.
        star.position = Player.position + new Vector3(40, 30, 0);
        Do("wait 0.1");
        Transform indicator = Find("Indicator").transform;
        Vector3 v = Camera.main.WorldToViewportPoint(indicator.position);
        Assert.True(v.x > 0.9f && v.x <= 0.951f && v.y > 0.9f && v.y <= 0.951f);
        Assert.InRange(Vector3.Angle(indicator.up, star.position - indicator.position), 0, 1);
        Assert.True(indicator.GetComponent<Image>().enabled);
        Image arrow = star.GetComponent<ScoreHandler>().arrow.GetComponent<Image>();
        // In view, both the shared indicator and the star's own arrow are hidden.
        star.position = Player.position + new Vector3(2, 4, 0);
        Do("wait 0.1");
        Assert.False(indicator.GetComponent<Image>().enabled || arrow.enabled);
        star.position = Player.position + new Vector3(-40, 30, 0);
        Do("wait 0.1");
        Assert.True(arrow.enabled);
    }

    [Fact]
    public void TimerCarriesAndUnlocksLearningToSurviveOnce()
    {
        StartRun();
        // 61 one-second waits carry the seconds into minutes, and the 30-second unlock is logged
        // only once.
        for (int i = 0; i < 61; i++)
        {
            Do("wait 1");
            Menu.RemoveDeletables();
        }
        Assert.Equal("00 : 01 : 01", Menu.time.text);
        Assert.Equal(1, Count("unlocked : YOUR_ACHIEVEMENT_LEARNING_TO_SURVIVE_ID", Log));
    }

    [Fact]
    public void PauseEndsTheRunWithThePopup()
    {
        StartRun();
        Do("tap Pause");
        Assert.True(Menu.gameOver && Menu.gameOverMenu.activeSelf);
        Assert.Equal(0, Tagged("enemy") + Tagged("score"));
        Assert.False(Menu.controlCanvas.activeSelf);
    }

    [Fact]
    public void RestartStartsANewRunFromThePopup()
    {
        StartRun();
        Do("wait 2", "tap Pause", "tap Restart");
        Assert.False(Menu.gameOver || Menu.gameOverMenu.activeSelf);
        Assert.Equal("00 : 00 : 00", Menu.time.text);
        // Right after Restart ammo is 0 and the plane is back near y = -8.
        Assert.Equal(0, Plane.ammo);
        Assert.InRange(Player.position.y, -8.2f, -8f);
        Do("wait 1");
        Assert.Equal("00 : 00 : 01", Menu.time.text);
    }

    [Fact]
    public void HomeReturnsToTheMainMenuWithTheLifetimeScore()
    {
        StartRun();
        GameObject.FindWithTag("score").transform.position = Ahead(1);
        Do("wait 0.1", "tap Pause", "tap Home", "wait 1.1");
        // The one star picked up in the run is added to the lifetime score.
        Assert.Equal("1", Menu.totalScoreText.text);
        Assert.True(Menu.mainMenuOpen && Menu.playButton.gameObject.activeSelf);
        Assert.False(Menu.gameOverMenu.activeSelf);
    }

    [Fact]
    public void ShopSwapsWithTheMainMenuAndHidesThePlane()
    {
        // Preference 1 gives the sprite named plane 2, as no preference gave plane 1 above.
        PlayerPrefs.SetInt("plane", 1);
        Do("wait 1.1", "tap Shop");
        Assert.True(Menu.shopPanel.activeSelf);
        Assert.False(Menu.mainMenuPanel.activeSelf || Player.GetChild(0).gameObject.activeSelf);
        Do("tap Shop");
        Assert.False(Menu.shopPanel.activeSelf);
        Assert.True(Menu.mainMenuPanel.activeSelf);
        Assert.Equal("plane 2", Player.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Do("tap Shop");
        // A third tap opens the shop again: the button toggles.
        Assert.True(Menu.shopPanel.activeSelf);
    }

    [Fact]
    public void SoundSwitchesTheAudioSourcesAndTheSprite()
    {
        Do("wait 1.1", "tap Sound");
        Assert.False(Menu.music);
        Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => Assert.False(a.enabled));
        Assert.Equal("musicOff", Menu.soundButton.sprite.name);
        Do("tap Play", "wait 1.1");
        GameObject.FindWithTag("score").transform.position = Ahead(1);
        // The pickup made while sound was off logs no sound; the one after Sound is turned back on
        // does.
        Do("wait 0.1", "tap Sound");
        Assert.DoesNotContain("sound: ScoreSound", Log);
        Assert.Equal("musicOn", Menu.soundButton.sprite.name);
        GameObject.FindWithTag("score").transform.position = Ahead(1);
        Do("wait 0.1");
        Assert.Contains("sound: ScoreSound", Log);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        Do("wait 1.1", "tap Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayGamesKeepsAchievementsAndScores()
    {
        PlayGamesScript.instance.UnlockAchievement(GPGSIds.achievement_expert_at_survival);
        PlayGamesScript.instance.IncrementAchievement(GPGSIds.achievement_50_down, 2);
        PlayGamesScript.instance.AddScoreToLeaderboard(GPGSIds.leaderboard_leader_board, 42);
        Do("wait 1.1", "tap Achievements", "tap Leaderboards");
        Assert.Contains("YOUR_ACHIEVEMENT_EXPERT_AT_SURVIVAL_ID: unlocked", Log);
        Assert.Contains("YOUR_ACHIEVEMENT_50_DOWN_ID: locked, 2 steps", Log);
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_ID: 42", Log);
    }

    [Fact]
    public void MenuCloudsLoopAndTheCameraFollows()
    {
        Transform first = Find("Clouds 1").transform, walls = Find("Walls").transform;
        Do("wait 4");
        // Clouds 1 stays at 0 for 4 seconds, then stands at 30 with the walls at 15; by 12.4
        // seconds Clouds 2 is at 45 and the walls at 30.
        Assert.Equal((0f, 0f), (first.position.y, walls.position.y));
        Do("wait 0.4");
        Assert.Equal((30f, 15f), (first.position.y, walls.position.y));
        Do("wait 8");
        Assert.Equal((45f, 30f), (Find("Clouds 2").transform.position.y, walls.position.y));
        // The camera sits on the player, 10 back on z.
        Assert.Equal(Player.position + new Vector3(0, 0, -10), Camera.main.transform.position);
    }
}
