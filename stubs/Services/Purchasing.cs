// Stand-in for the app-store side of Unity IAP (namespace UnityEngine.Purchasing.Security); no app
// store is reachable here. GoogleManager is the billing stand-in: it exists by itself, refuses every
// purchase (logged) and grants nothing. Obfuscator decodes nothing: the store data in the generated
// AppleTangle/GooglePlayTangle stays hidden.
using System;

namespace UnityEngine.Purchasing.Security
{
    public sealed class GoogleManager
    {
        public static readonly GoogleManager instance = new GoogleManager();

        private GoogleManager()
        {
        }

        public void BuyProduct(string productId)
        {
            Debug.Log("GoogleManager: no app store here, purchase of \"" + productId + "\" refused, nothing granted");
        }
    }

    public static class Obfuscator
    {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            return Array.Empty<byte>();
        }
    }
}
