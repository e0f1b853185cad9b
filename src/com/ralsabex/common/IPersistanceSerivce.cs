/*
 * Declares a one-method contract whose Persist takes no arguments and returns nothing.
 */
namespace com.ralsabex.common
{
    public interface IPersistanceSerivce
    {
        void Persist();
    }
}
