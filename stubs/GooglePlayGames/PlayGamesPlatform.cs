// Stand-in for Google Play Games: a local player is signed in, and achievements and leaderboard
// scores are kept in memory; the achievements and leaderboard screens write them to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class LocalPlayer : ILocalUser
        {
            public bool authenticated;
            public void Authenticate(Action<bool> callback)
            {
                // Sign-in here always succeeds at once, with no account, where the real plugin can
                // fail.
                authenticated = true;
                Debug.Log("Play Games: signed in as the local player");
                callback(true);
            }
        }

        readonly LocalPlayer player = new LocalPlayer();
        readonly HashSet<string> unlocked = new HashSet<string>();
        readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        public static PlayGamesPlatform Instance { get; private set; }
        public ILocalUser localUser => player;

        /// <summary>
        /// The configuration is ignored here.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        // Nothing is kept for a player who has not signed in; the callback says so.
        void Report(Action record, Action<bool> callback)
        {
            if (player.authenticated) record();
            callback(player.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Report(() => { if (progress >= 100) unlocked.Add(achievementID); }, callback);

        public void IncrementAchievement(string achievementID, int stepsToIncrement, Action<bool> callback) =>
            Report(() => steps[achievementID] = steps.GetValueOrDefault(achievementID) + stepsToIncrement, callback);

        public void ReportScore(long score, string board, Action<bool> callback) =>
            Report(() => { if (!boards.ContainsKey(board)) boards[board] = new List<long>(); boards[board].Add(score); }, callback);

        public void ShowAchievementsUI()
        {
            // This writes the records to the log instead of opening the Play Games screen.
            foreach (string id in unlocked.Union(steps.Keys))
                Debug.Log($"Play Games achievement {id}: {(unlocked.Contains(id) ? "unlocked" : "locked")}, {steps.GetValueOrDefault(id)} steps");
        }

        public void ShowLeaderboardUI()
        {
            foreach (var board in boards)
                Debug.Log($"Play Games leaderboard {board.Key}: {string.Join(", ", board.Value.OrderByDescending(s => s))}");
        }
    }
}
