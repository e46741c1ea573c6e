/// <summary>
/// Holds one shared integer constant, coinUnlockBall, set to 200.
/// </summary>
public class Constraints
{
    public const int coinUnlockBall = 200;
}
