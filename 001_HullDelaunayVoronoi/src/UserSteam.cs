/*
 * Holds Steam test calls. Work builds a CSteamID from userLong and requests current stats. Work2
 * reads the achievements numbered 0 to 29. EasyWork uploads a score of 1 to the "Standard"
 * leaderboard and logs whether the upload succeeded.
 */
using UnityEngine;
using Steamworks;

public class UserSteam : MonoBehaviour
{
    public uint userName;
    public ulong userLong;
    public CSteamID steamID;
    public bool called;
    public bool isCleared;

    private static System.Action<EasySteamLeaderboard.ESL_UploadResult> js; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void EasyWork()
    {
        EasySteamLeaderboard.EasySteamLeaderboards.Instance.UploadScoreToLeaderboard("Standard", 1, result =>
        {
            if(result.resultCode == EasySteamLeaderboard.ESL_ResultCode.Success)
            {
                Debug.Log("Yes");
            }
            else
            {
                Debug.Log("No");
            }
        });
    }

    void Work()
    {
        steamID = new CSteamID(userLong);
        // isCleared here holds the request's return value, not an achievement state.
        isCleared = SteamUserStats.RequestCurrentStats();
        Debug.Log(isCleared);
    }

    void Work2()
    {
        // Each achievement's state is logged as it is read; afterward isCleared keeps only the
        // state of number 29.
        for (int i = 0; i < 30; i++)
        {
            SteamUserStats.GetAchievement(("Original_Achievement_1_" + i.ToString()), out isCleared);
            Debug.Log(i + " is Cleared : " + isCleared);
        }
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
