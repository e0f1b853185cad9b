/*
 * Wraps the story list so the Story JSON deserializes into one object that MapService searches.
 */
using com.ralsabex.common;
using System.Collections.Generic;

namespace com.ralsabex.map
{
    public class StoryPool : IStoryPool, IPersistable
    {
        public StoryPool( List<StoryItem> storyList)
        {
            StoryList = storyList;
        }

        public List<StoryItem> StoryList { get; set; }
    }
}
