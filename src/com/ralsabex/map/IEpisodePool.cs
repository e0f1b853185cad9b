/*
 * Declares a persistable contract that exposes a get-only list of Episode objects.
 */
using com.ralsabex.common;
using System.Collections.Generic;
using TMPro;

namespace com.ralsabex.map
{
    public interface IEpisodePool:IPersistable
    {
        List<Episode> Episodes { get; }
    }

}
