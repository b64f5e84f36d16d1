// WARNING: Do not modify! Generated file.

namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        /// <summary>
        /// Decoded from Base64 by the static field initializer, so the bytes exist before Data
        /// first reads them and are shared by every call.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("cvObL5nH8U+rcEzeHaawPKSdpn+kTMt34zQIb+/jrLN1/MLzT3SADAOg8LQ0+cTvlSgZzOLNGXmw2ox2y+jFwsbGxMHC1d2rt7ezsPns7LTHxdDBlpDy0PPSxcCWx8nQyYKzs7OvpuOAprG3qqWqoKK3qqyt44K2s6+m45GsrLfjgILz3dTO8/Xz9/FBwsPFyulFi0U0oKfGwvNCMfPpxfNBx3jzQcBgY8DBwsHBwsHzzsXKt6ussaq3uvLV89fFwJbHwNDOgrORpq+qoq2gpuOsreO3q6qw46CmsQrasTaezRa8nFgx5sB5lkyOns4y3FIY3YSTKMYunbpH7ij1YZSPli/1Wo/uu3QuT1gfMLRYMbURtPOMAuOirafjoKaxt6qlqqCit6qsreOzr6bjiq2g7fLl8+fFwJbHyNDegrPnISgSdLMczIYi5AkyrrsuJHbU1MXAlt7Nx9XH1+gTqoRXtco9N6hOhr3cj6iTVYJKB7ehyNNAgkTwSULOxcrpRYtFNM7CwsbGw8BBwsLDn8bDwEHCzMPzQcLJwUHCwsMnUmrKmmTGyr/Ug5XS3bcQdEjg+IRgFqx9N7BYLRGnzAi6jPcbYf06uzyoC/D1mfOh8sjzysXAlsfF0MGWkPLQ7YNlNISOvMud89zFwJbe4Mfb89Ua9bwCRJYaZFp68YE4GxayXb1ikcXzzMXAlt7QwsI8x8bzwMLCPPPedvluN8zNw1HIcuLV7bcW/84YodXz0sXAlsfJ0MmCs7OvpuOKraDt8txGQEbYWv6E9DFqWINN7xdyU9Ebihu1XPDXpmK0VwruwcDCw8JgQcJ02H5QgefR6QTM3nWOX52gC4hD1NXz18XAlsfA0M6Cs7OvpuORrKy35fPnxcCWx8jQ3oKzs6+m44CmsbfMXv4w6Irr2Qs9DXZ6zRqd3xUI/rrjorCwtq6msOOioKCms7eiraCmqqWqoKK3qqyt44K2t6ussaq3uvKn9uDWiNaa3nBXNDVfXQyTeQKbk0PX6BOqhFe1yj03qE7tg2U0hI68/uWk40nwqTTOQQwdKGDsOpCpmKexoqC3qqCm47C3oremrqatt7Dt8+zzQgDFy+jFwsbGxMHB80J12UJw6UWLRTTOwsLGxsPzofLI88rFwJa3qqWqoKK3puOhuuOirbrjs6Kxt7nzQcK1883FwJbezMLCPMfHwMHCax+94fYJ5hYazBWoF2Hn4NI0Ym/LnfNBwtLFwJbe48dBwsvzQcLH80jaSh06iK82xGjh88Er2/07k8oQTLBCowXYmMrsUXE7h4szo/td1jZoYLJRhJCWAmzsgnA7OCCzDiVgj7S07aKzs6+m7aCsruyis7OvpqCirafjoKytp6q3qqytsOOspeO2sKa8gmtbOhIJpV/nqNITYHgn2OkA3Pbx8vfz8PWZ1M7w9vPx8/rx8vfz46yl47erpuO3q6at46Kzs6+qoKLv46Cmsbeqpaqgorem47Osr6qgusQvvvpASJDjEPsHcnxZjMmoPOg/oa+m47C3oq2norGn47emsa6w46LjgILzQcLh887FyulFi0U0zsLCwlZduc9nhEiYF9X08AgHzI4N16oSk2lJFhknPxPKxPRztrbi");
        private static int[] order = new int[] { 26,21,57,35,57,57,6,34,26,57,38,19,15,48,45,35,53,30,25,47,45,52,50,26,31,58,29,29,57,49,49,59,35,38,50,40,47,45,40,56,46,45,52,56,57,54,46,53,55,59,53,56,59,53,54,57,56,59,59,59,60 };
        private static int key = 195;

        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
