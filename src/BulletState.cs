/// <summary>
/// Two bullet states, Active and InActive.
/// </summary>
public enum BulletState
{
    Active, InActive
}
