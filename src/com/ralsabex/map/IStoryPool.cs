/*
 * Exposes a list of StoryItem objects through a get-only property.
 */
using System.Collections.Generic;

namespace com.ralsabex.map
{
    public interface IStoryPool
    {
        List<StoryItem> StoryList { get; }
    }
}
