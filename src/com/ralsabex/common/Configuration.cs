namespace com.ralsabex.common
{
    /// <summary>
    /// What IConfigurationService.LoadConfiguration returns; nothing reads it yet.
    /// </summary>
    public class Configuration
    {
    }
}
