/*
 * Sends this component's filterType to every subscriber of the static onFilterSelected event when
 * OnFilterSelected is called.
 */
using UnityEngine;

public class ESL_LeaderboardFilterSelector : MonoBehaviour {
    public static event System.Action<ESL_LeaderboardUI.LeaderboardFilter> onFilterSelected;

    public ESL_LeaderboardUI.LeaderboardFilter filterType;

	public void OnFilterSelected()
    {
        // Skipped when there are no subscribers.
        if(onFilterSelected != null)
        {
            onFilterSelected(filterType);
        }
    }
}
