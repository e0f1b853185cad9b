/*
 * Declares a get-only episode contract: name, number, image, display name, float position, and
 * lists of required and trigger IDs.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace com.ralsabex.map
{
    public interface IEpisode
    {
        string Name { get; }
        int EpisodeNumber { get; }
        string Image { get; }
        string DisplayName { get; }
        float PosX { get;  }
        float PosY { get;  }
        List<string> RequiredID { get; }
        List<string> TriggerID { get; }
    }
}
