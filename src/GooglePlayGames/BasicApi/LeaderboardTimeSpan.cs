/*
 * Leaderboard time windows, numbered 1 to 3 from daily to all-time.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1, Weekly = 2, AllTime = 3
	};
}
