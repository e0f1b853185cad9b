/// <summary>
/// Four player states; Run is 0, so a new PlayerState is Run.
/// </summary>
public enum PlayerState
{
    Run, Up, Down, Died
}
