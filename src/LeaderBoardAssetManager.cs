/*
 * An asset type, made from the LeaderboardAsset menu entry, that holds an array of
 * PlayerLeaderBoardID records.
 */
using UnityEngine;
using Game.LeadeboardIDs;

[CreateAssetMenu(menuName = "LeaderboardAsset")]
public class LeaderBoardAssetManager : ScriptableObject
{
    public PlayerLeaderBoardID[] leaderBoardIDs;

}
