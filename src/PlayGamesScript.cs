/*
 * Sets up Google Play Games on start, signs the local user in, and offers achievement and
 * leaderboard calls through a static instance. Awake stores the instance before Start configures
 * and activates the platform, so other scripts can reach it early. Most calls go through Unity's
 * Social API. Incremental achievements go to the Play Games platform directly.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayGamesScript : MonoBehaviour
{
    public static PlayGamesScript instance;

    void Awake()
    {
        instance = this;
    }

      void Start () {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build ();

        // Initialisation has to come before Activate, which puts Play Games behind the Social
        // calls.
        PlayGamesPlatform.InitializeInstance (config);

        PlayGamesPlatform.Activate ();

        SignIn ();
    }

    void SignIn () {
        Social.localUser.Authenticate((bool success) => {
        });
    }

    public void UnlockAchievement(string id) {
        Debug.Log("acheivement unlocked : " + id);
        // Reporting 100 percent progress marks the achievement as fully unlocked.
        Social.ReportProgress(id, 100.0f, (bool success) => {
        });
    }

    public void IncrementAchievement(string id, int stepsToIncrement) {
        PlayGamesPlatform.Instance.IncrementAchievement(id, stepsToIncrement, (bool success) => {
        });
    }

    public void ShowAchievementsUI() {
        Debug.Log("Showing Achievements");
        Social.ShowAchievementsUI();
    }

    public void AddScoreToLeaderboard(string leaderboardId, long score) {
        Social.ReportScore(score, leaderboardId, (bool success) => {
        });
    }

    public void ShowLeaderboardsUI() {
        Debug.Log("Showing Leaderboards");
        Social.ShowLeaderboardUI();
    }
}
