using UnityEngine;
using Steamworks;
using System;

//스팀에게 말을 걸기 위해 있는 놈들이지
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    /// <summary>
    /// Only one SteamManager is kept; Instance creates one on demand when none is registered yet.
    /// </summary>
    private static SteamManager s_instance;
	private static bool s_EverInialized;

	private bool m_bInitialized;

    public static string GetSteamID => SteamUser.GetSteamID().ToString();

    /// <summary>
    /// A player counts as paying if the achievement was unlocked more than 1209600 seconds (14
    /// days) ago, or if the stored PlayTime is over 7200.
    /// </summary>
    public static bool isRealPaid
    {
        get
        {
            // The Steam call writes into the two static fields below, so each read of this
            // property overwrites them.
            SteamUserStats.GetAchievementAndUnlockTime("Original_Achievement_1_0",out isAchievementDone, out achievementTime);

            if(isAchievementDone)
            {
                System.DateTime d2 = new System.DateTime(1970,1,1,0,0,0,System.DateTimeKind.Utc);
                // Seconds since the Unix epoch, so it can be compared with the unlock time Steam
                // reports in the same unit.
                int second = (int)(System.DateTime.UtcNow - d2).TotalSeconds;

                // For example, an unlock 15 days ago gives a difference of 1296000, which passes
                // the 1209600 limit.
                if(second - achievementTime > 1209600)
                    return true;
            }
            if (FileBasedPrefs.GetFloat("PlayTime") > 7200) return true;
            return false;
        }
    }

    private static bool isAchievementDone;
    private static uint achievementTime;

    public static bool Initialized
	{
		get
		{
			return Instance.m_bInitialized;
		}
	}

	/// <summary>
	/// Reading this when no instance is registered adds a new GameObject, and that object's
	/// OnEnable then registers it.
	/// </summary>
	private static SteamManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				return new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return s_instance;
		}
	}

	Steamworks.SteamAPIWarningMessageHook_t m_SteamAPIWarningMessageHook;
	private static void SteamAPIDebugTextHook(int nSeverity, System.Text.StringBuilder pchDebugText)
	{
		// In case of Steam API error, this would let your programmers know the issue details.
		Debug.LogWarning(pchDebugText);
	}
	private void Awake()
	{
        Destroy(gameObject);
	}




    void OnEnable()
	{
		// The first enabled instance becomes the shared one, and later ones do not replace it.
		if (s_instance == null)
		{
			s_instance = this;
		}

		// The warning hook is only installed once initialization has succeeded.
		if (!m_bInitialized)
		{
			return;
		}

		// Warning Messages (only valid in debug builds)
		if (m_SteamAPIWarningMessageHook == null)
		{
			m_SteamAPIWarningMessageHook = new SteamAPIWarningMessageHook_t(SteamAPIDebugTextHook);
			SteamClient.SetWarningMessageHook(m_SteamAPIWarningMessageHook);
		}
	}

	// OnApplicationQuit gets called too early to shutdown the SteamAPI.
	// Because the SteamManager should be persistent and never disabled or destroyed we can shutdown the SteamAPI here.
	// Thus it is not recommended to perform any Steam work in other destructors.
	void OnDestroy()
	{
		// Only the registered instance may shut the Steam API down; duplicates leave it running.
		if (s_instance != this)
		{
			return;
		}

		s_instance = null;

		if (!m_bInitialized)
		{
			return;
		}

		SteamAPI.Shutdown();
	}

	void Update()
	{
		if (!m_bInitialized)
		{
			return;
		}
        // Steam callbacks are only delivered while this is pumped every frame.
        SteamAPI.RunCallbacks();
	}
}
