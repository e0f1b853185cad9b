/// <summary>
/// Two enemy states, Active and InActive.
/// </summary>
public enum EnemyState
{
    Active, InActive
}
