/// <summary>
/// The enum has no members; only its default value 0 exists.
/// </summary>
public enum CoinState
{
}
