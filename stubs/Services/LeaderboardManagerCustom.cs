// Stand-in for the Play Games leaderboard service: no player is signed in, so no score is posted.
using MoreMountains.Tools;
using UnityEngine;

public class LeaderboardManagerCustom : Singleton<LeaderboardManagerCustom>
{
    public void AddScoreLeaderBoard(int level) =>
        Debug.Log("Leaderboard " + GPGSIds.leaderboard_top_level + ": level " + level + " not posted, no player signed in");
}
