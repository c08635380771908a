using System.Globalization;

namespace MjLib
{
    /// <summary>
    /// Checks of entered values.
    /// </summary>
    public static class DataVerify
    {
        /// <summary>Whether the text is a number (digits with an optional sign, point and exponent).</summary>
        public static bool IsNumeric(string _text)
        {
            decimal d;
            return decimal.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }
    }
}
