using System.Globalization;

namespace Nameless.SelneLor.Control
{
    public static class StringUtility
    {
        /// <summary>
        /// Thousands separated, rounded to decimals: 1523.456 with 2 gives "1,523.46".
        /// </summary>
        public static string FormatNumber(double value, int decimals) => value.ToString("N" + decimals, CultureInfo.InvariantCulture);
    }
}
