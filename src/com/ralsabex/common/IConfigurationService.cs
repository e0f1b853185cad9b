/*
 * Declares a single-method contract whose LoadConfiguration returns a concrete Configuration.
 */
using UnityEngine;

namespace com.ralsabex.common
{
    public interface IConfigurationService
    {
        Configuration LoadConfiguration();
    }
}
