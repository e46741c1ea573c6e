/// <summary>
/// Holds one compile-time leaderboard id string for the high-score board.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_high_score = "LEADERBOARD_ID_PLACEHOLDER";
}
