/// <summary>
/// Same three members, in the same order and values, as ObstacleHeight.
/// </summary>
public enum PlatfromState
{
    Bottom, Mid, Top
}
