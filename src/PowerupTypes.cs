/// <summary>
/// None is 0, so a player starts with no power-up.
/// </summary>
public enum PowerupTypes
{
    None, FireStick, BalooInvincible, BhageeraInvisible
}
