using System;
using System.Globalization;

namespace Evdevio.Util
{
    /// <summary>
    /// Page-setup margins: kept in millimetres here, written to the page setup in inches.
    /// </summary>
    public class MeasureUtil
    {
        private const double MM_PER_INCH = 25.4;

        public static string convertMillimetersToInches(double millimeters)
        {
            return Math.Round(millimeters / MM_PER_INCH, 6).ToString(CultureInfo.InvariantCulture);
        }

        public static string convertInchesToMillimeters(string inches)
        {
            return Math.Round(double.Parse(inches, CultureInfo.InvariantCulture) * MM_PER_INCH, 2).ToString(CultureInfo.InvariantCulture);
        }
    }
}
