/// <summary>
/// Three swipe values; None is 0, so a new Swipe is None.
/// </summary>
public enum Swipe
{
    None, Up, Down
}
