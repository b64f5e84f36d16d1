/*
 * Serializable settings holding a test-mode flag plus an app ID and key.
 */
using System;

namespace AppStoresSupport
{
    [Serializable]
    public class AppStoreSetting
    {
        public bool IsTestMode = false;
        public string AppID = string.Empty;
        public string AppKey = string.Empty;
    }
}
