/*
 * Wraps the achievement list that AchievementsService loads from JSON and persists; Json.NET fills
 * it through its list-taking constructor.
 */
using com.ralsabex.common;
using System.Collections.Generic;
using com.ralsabex.achievement;


namespace com.ralsabex.achievement
{
    public class AchievementData : IAchievementData, IPersistable
    {
        public AchievementData(List<Achievement> achievementsList)
        {
            AchievementsList = achievementsList;
        }

        public List<Achievement> AchievementsList { get; set; }
    }
}
