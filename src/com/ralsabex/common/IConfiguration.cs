/*
 * Declares a persistable configuration contract: get-only active area and episode names,
 * read-write tutorial and multiplayer currency settings, area lookup by name, and Configure, which
 * takes an area name and an episode name.
 */
using com.ralsabex.map;
using System.Collections.Generic;
using UnityEngine;

namespace com.ralsabex.common
{
    public interface IConfiguration:IPersistable
    {
        string ActiveAreaName { get; }
        string ActiveEpisodeName { get; }
        int TutorialStepsLeft { get; set; }
        List<string> CompletedEpisodeList { get; set; }
        string CurrencyTypeForMultiplayer { get; set; }
        int CurrencyValueForMultiplayer { get; set; }
        int CoinNeededForMultiplayer { get; set; }
        int GemNeededForMultiplayer { get; set; }
        Area ActiveArea { get; }
        Area GetArea(string areaName);
        void Configure(string areaName,string episodeName);
    }

}
