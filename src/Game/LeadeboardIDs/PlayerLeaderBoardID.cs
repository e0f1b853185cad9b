/*
 * A serializable record pairing a player id and name with a leaderboard id string.
 */
using UnityEngine;

namespace Game.LeadeboardIDs
{
    [System.Serializable]
    public class PlayerLeaderBoardID
    {
        public int PlayerID;
        public string PlayerName;
        public string LeaderBoardID;
    }
}
