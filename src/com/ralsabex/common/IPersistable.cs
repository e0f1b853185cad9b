namespace com.ralsabex.common
{
    /// <summary>
    /// Marks a data root that PersistanceService saves, and FileIO reads back, as a whole.
    /// </summary>
    public interface IPersistable
    {
    }
}
