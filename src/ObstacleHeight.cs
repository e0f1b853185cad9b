/// <summary>
/// Three obstacle heights with values Bottom 0, Mid 1 and Top 2.
/// </summary>
public enum ObstacleHeight
{
    Bottom, Mid, Top
}
