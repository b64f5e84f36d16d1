// WARNING: Do not modify! Generated file.

namespace UnityEngine.Purchasing.Security {
    /// <summary>
    /// Same shape as AppleTangle, with its own payload, order table and key.
    /// </summary>
    public class GooglePlayTangle
    {
        private static byte[] data = System.Convert.FromBase64String("6pvFoB5jyK72jLEGY3tiNlWdPTeqGJu4qpeck7Ac0hxtl5ubm5+amTxw42XEaZLBGoC3TjaSY4ji+FYuGJuVmqoYm5CYGJubmhRvvJqUXUo9zOaT4YmUbE+DWnGd8K/dQUz2UY53AcaliDqK1/Pc4zyhU+pFkayck5xGZQ4Z3lKaCwcFVKFRTDdIpq0J7jDtpTnDOIWdE95Eu/gFEaXNfiJktaTj50ZLQrLNkatXZ6vVrvCPmMglq1++Rsf/o2RrtnFLNsR+7W7dWdRUHTuFw8Uiee/WOI1cWmquI5BzK3UXxv2PHZsYmQ67oZZViXS4toHBzYYRaD6v/Ql+VKW2HbI2v5hX5h3nxLyz12CRi31GpsowhP9+fNW1pyZWeRJBBZiZm5qb");
        private static int[] order = new int[] { 13,13,3,13,13,5,8,8,12,9,13,12,12,13,14 };
        private static int key = 154;

        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
