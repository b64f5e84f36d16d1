// Stand-in for the EasySteamLeaderboard asset (Steam leaderboards; Steam's leaderboard server is not
// here). An upload answers at once through its callback with ESL_ResultCode.Failure. The global
// ESL_LeaderboardUI only carries the filter enum that the bundled ESL_* sample scripts name.
using System;
using UnityEngine;

namespace EasySteamLeaderboard
{
    public enum ESL_ResultCode
    {
        Success,
        Failure
    }

    public class ESL_UploadResult
    {
        public ESL_ResultCode resultCode;
    }

    public class ESL_LeaderboardEntry
    {
        public string PlayerName;
        public int GlobalRank;
        public string Score;
    }

    public class EasySteamLeaderboards : MonoBehaviour
    {
        private static EasySteamLeaderboards instance;

        // The one registered instance; made on a new GameObject when the scene has none.
        public static EasySteamLeaderboards Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("EasySteamLeaderboards").AddComponent<EasySteamLeaderboards>();
                }
                return instance;
            }
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void UploadScoreToLeaderboard(string leaderboardId, int score, Action<ESL_UploadResult> onComplete)
        {
            Debug.Log("EasySteamLeaderboards: no Steam here, upload of " + score + " to \"" + leaderboardId + "\" failed");
            if (onComplete != null)
            {
                onComplete(new ESL_UploadResult { resultCode = ESL_ResultCode.Failure });
            }
        }
    }
}

public class ESL_LeaderboardUI : MonoBehaviour
{
    public enum LeaderboardFilter
    {
        Global,
        AroundUser,
        Friends
    }
}
