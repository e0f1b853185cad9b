/// <summary>
/// Offline is 0, the mode before a run or the tutorial sets one.
/// </summary>
public enum EGameMode
{
    Offline, ShootMode, Story, TUTORIAL
}
