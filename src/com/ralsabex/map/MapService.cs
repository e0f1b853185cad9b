/*
 * Reads episode and story data from JSON and answers lookups by name. LoadEpisodePool and
 * LoadStoryPool deserialize a fresh pool on every call, so each lookup method works on its own
 * copy. Objects returned earlier are therefore not updated by later changes. GetEpisodesList and
 * UnlockEpisode hand the whole episode pool to PersistanceService under the same "Episodes" name
 * that LoadEpisodePool first reads through FileIO. PersistanceService must be assigned before
 * either of those is called.
 */
using com.ralsabex.common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ralsabex.map
{
    public class MapService : MonoBehaviour
    {
        private string LevelsJSON;
        public PersistanceService PersistanceService;

        public EpisodePool LoadEpisodePool()
        {
            try
            {
                var episodePoolJson = FileIO.GetJSON("Episodes");
                EpisodePool episodePool = JsonConvert.DeserializeObject<EpisodePool>(episodePoolJson);
                return episodePool;

            }
            catch (Exception ex)
            {
                Debug.LogError("exception caught:" + ex);
                var _episodePoolJson = Resources.Load<TextAsset>("Episodes").text;
                EpisodePool _episodePool = JsonConvert.DeserializeObject<EpisodePool>(_episodePoolJson);
                return _episodePool;
            }
        }

        public StoryPool LoadStoryPool()
        {
            var _storyPoolJson = Resources.Load<TextAsset>("Story").text;
            StoryPool _storyPool = JsonConvert.DeserializeObject<StoryPool>(_storyPoolJson);
            return _storyPool;
        }

        public List<StoryItem> ListStory()
        {
            var storyPool = LoadStoryPool();
            var storyList = storyPool.StoryList;

            return storyList;
        }

        public List<Episode> GetEpisodesList()
        {
            EpisodePool episodePool = LoadEpisodePool();
            List<Episode> Episodes = episodePool.Episodes;
            // Persists the whole pool on every listing, not only after a change.
            PersistanceService.PersistData(episodePool, "Episodes");
            return Episodes;
        }

        public StoryItem FetchEpisodeStory(string episodeName)
        {
            var storyPool = LoadStoryPool();
            // Matches names exactly and case-sensitively and returns the first hit. It returns
            // null when nothing matches.
            foreach (StoryItem story in storyPool.StoryList)
            {
                if (story.Name == episodeName)
                {
                    return story;
                }
            }
            return null;
        }

        public Episode FetchEpisode(string episodeName)
        {
            var episodePool = LoadEpisodePool();
            foreach (Episode episode in episodePool.Episodes)
            {
                if (episode.Name == episodeName)
                {
                    return episode;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first episode with this name is unlocked. The pool, with that change, is
        /// persisted before the episode is returned. If no name matches, nothing is persisted and
        /// null is returned.
        /// </summary>
        public Episode UnlockEpisode(string episodeName)
        {
            var episodePool = LoadEpisodePool();
            foreach (Episode episode in episodePool.Episodes)
            {
                if (episode.Name == episodeName)
                {
                    episode.IsUnlocked = true;
                    PersistanceService.PersistData(episodePool, "Episodes");
                    return episode;
                }
            }
            return null;
        }
    }
}
