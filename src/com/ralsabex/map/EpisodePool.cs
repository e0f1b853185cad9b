/*
 * Wraps the episode list so the whole set is deserialized and persisted as one object.
 */
using com.ralsabex.common;
using System.Collections.Generic;

namespace com.ralsabex.map
{
    public class EpisodePool : IEpisodePool, IPersistable
    {
        //EPisode Json Construction
        public EpisodePool(List<Episode> episodes)
        {
            Episodes = episodes;
        }

        public List<Episode> Episodes { get; set; }
    }
}
