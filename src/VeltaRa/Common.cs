/*
 * Formats reading values for list rows and parses numeric form text, reading blank text as zero.
 */
using VeltaRa.Local;
using Android.Graphics;


using Xamarin.Essentials;

namespace VeltaRa
{
    public static class Common
    {
        #region GetReadingSessionText
        public static string GetLengthText(int fromValue, string unitStr)
        {
            // The "#,#" format adds group separators and prints nothing for 0. So 1234 gives
            // "1,234 mm" in an English culture, and 0 gives " mm".
            return string.Format("{0} {1}", fromValue.ToString("#,#"), unitStr);
        }
        public static string GetDurationText(int minutes, decimal seconds)
        {
            // 3 minutes and 7.5 seconds give "3m 7.50s".
            return string.Format("{0}m {1}s", minutes.ToString(), seconds.ToString("0.00"));
        }
        #endregion

        #region TryParseNumber
        /// <summary>
        /// Blank text reads as 0; false when the text is no number, e.g. "1.5" for a whole number,
        /// "." or "-".
        /// </summary>
        public static bool TryParseNumber(string text, out int value)
        {
            value = 0;
            return string.IsNullOrWhiteSpace(text) || int.TryParse(text, out value);
        }
        public static bool TryParseNumber(string text, out decimal value)
        {
            value = 0;
            // Both parses use the current culture, so the accepted separators depend on the device
            // locale.
            return string.IsNullOrWhiteSpace(text) || decimal.TryParse(text, out value);
        }
        #endregion
    }
}
