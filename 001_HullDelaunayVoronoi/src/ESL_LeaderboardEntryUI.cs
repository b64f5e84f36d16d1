/*
 * Shows one leaderboard row in three UI Text fields, filled from an ESL_LeaderboardEntry or from a
 * name, rank and score passed in directly.
 */
using UnityEngine;
using UnityEngine.UI;
using EasySteamLeaderboard;

public class ESL_LeaderboardEntryUI : MonoBehaviour {
    public Text RankText, PlayerNameText, ScoreText;

    public void Initialize(ESL_LeaderboardEntry entry)
    {
        // A null entry puts the row back to the dash placeholders instead of reading fields from
        // null.
        if(entry == null)
        {
            Reset();
            return;
        }

        PlayerNameText.text = entry.PlayerName;
        RankText.text = entry.GlobalRank.ToString();
        ScoreText.text = entry.Score;
    }

    public void Initialize(string pname, int rank, string score)
    {
        PlayerNameText.text = pname;
        RankText.text = rank.ToString();
        ScoreText.text = score;
    }

    public void Reset()
    {
        RankText.text = "-";
        PlayerNameText.text = "-";
        ScoreText.text = "-";
    }
}
