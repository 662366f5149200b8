using System.Globalization;

namespace IronBug.Helpers
{
    public static class IntHelper
    {
        /// <summary>
        /// The number in the text, or defaultValue when there is none.
        /// </summary>
        public static int ToInt(this string text, int defaultValue = 0)
        {
            return int.TryParse(text, out var number) ? number : defaultValue;
        }
    }

    public static class DecimalHelper
    {
        /// <summary>
        /// The number in the text as the culture writes it (thousands separators allowed), or zero when there is none.
        /// </summary>
        public static decimal ToDecimal(this string text, CultureInfo culture)
        {
            return decimal.TryParse(text?.Trim(), NumberStyles.Number, culture, out var number) ? number : 0m;
        }

        /// <summary>
        /// The number in the text written with a dot for decimals (invariant culture), or defaultValue when there is none.
        /// </summary>
        public static decimal ToDecimal(this string text, decimal defaultValue = 0m)
        {
            return decimal.TryParse(text?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : defaultValue;
        }
    }
}
