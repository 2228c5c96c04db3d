/// <summary>
/// Holds compile-time constant IDs for four achievements and one leaderboard; as const strings,
/// their values are copied into calling code when it is compiled.
/// </summary>
public static class GPGSIds
{
    public const string achievement_expert_at_survival = "YOUR_ACHIEVEMENT_EXPERT_AT_SURVIVAL_ID";
    public const string achievement_50_down = "YOUR_ACHIEVEMENT_50_DOWN_ID";
    public const string leaderboard_leader_board = "YOUR_LEADERBOARD_ID";
    public const string achievement_learning_to_survive = "YOUR_ACHIEVEMENT_LEARNING_TO_SURVIVE_ID";
    public const string achievement_5_down = "YOUR_ACHIEVEMENT_5_DOWN_ID";
}
