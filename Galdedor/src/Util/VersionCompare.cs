using System;

namespace VALVINOR.Util
{
    public class VersionCompare
    {
        /// <summary>
        /// Compares dotted versions part by part as numbers ("2.10" is at least "2.9"); a missing
        /// part counts as 0 and a part's leading digits are its number ("2.0-beta" is "2.0").
        /// </summary>
        public static bool IsVersionAtLeast(String pVersion, String pMinimum)
        {
            String[] version = (pVersion ?? String.Empty).Split('.');
            String[] minimum = (pMinimum ?? String.Empty).Split('.');
            for (int i = 0; i < Math.Max(version.Length, minimum.Length); i++)
            {
                int have = i < version.Length ? LeadingNumber(version[i]) : 0;
                int want = i < minimum.Length ? LeadingNumber(minimum[i]) : 0;
                if (have != want)
                    return have > want;
            }
            return true;
        }

        private static int LeadingNumber(String pPart)
        {
            int digits = 0;
            while (digits < pPart.Length && char.IsDigit(pPart[digits]))
                digits++;
            return digits == 0 ? 0 : int.Parse(pPart.Substring(0, digits));
        }
    }
}
