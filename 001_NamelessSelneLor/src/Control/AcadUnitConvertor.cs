using System;

namespace Nameless.SelneLor.Control
{
    public static class AcadUnitConvertor
    {
        /// <summary>
        /// The angle is in radians, counterclockwise from +X, and is turned into a quadrant
        /// bearing.
        /// </summary>
        public static string GetRumbo(this double angle)
        {
            var degrees = angle.ToDegree();

            return ConvertToGeographicCoordinates(degrees);
        }
        public static string GetAzimut(this double angle)
        {
            var degrees = angle.ToDegree();
            while (degrees >= 360) degrees -= 360;
            // Azimuth runs clockwise from north: 450 − θ. Example: east (0°) gives 450, which
            // ToSexagesimal reduces to 90°; north (90°) gives 0°.
            degrees = 360 - degrees + 90;
            return ToSexagesimal(degrees);
        }
        /// <summary>
        /// Esta função, tem a responsabilidade de converter o ângulo em graus em forma de coordenadas geograficas.
        /// </summary>
        /// <param name="degrees">Angulo em graus para converter em coordenadas.</param>
        /// <returns></returns>
        public static string ConvertToGeographicCoordinates(this double degrees)
        {
            double direction = degrees;

            // The quadrant is chosen by the direction itself. Examples: 30° gives N 60° E, 120°
            // gives N 30° W, 180.5° gives S 89°30' W, and 300° gives S 30° E.
            if (direction <= 90) degrees = 90 - degrees;
            else if (direction > 90 && direction <= 180) degrees -= 90;
            else if (direction > 180 && direction <= 270) degrees = 270 - degrees;
            else degrees -= 270;//(direction > 270) 
            degrees = Math.Abs(degrees);

            return direction.ToGeographicCoordinates(degrees.ToSexagesimal());
        }
        /// <summary>
        /// Esta função reponsabiliza-se em converter o angulo recebido em radianos, e convertê-lo em graus.
        /// </summary>
        /// <param name="angle">Angulo em radianos</param>
        /// <returns></returns>
        public static double ToDegree(this double angle)
        {
            // Only values of 360 or more are reduced. Negative angles pass through unchanged.
            double degrees = 180 / Math.PI * angle;
            while (degrees >= 360) degrees -= 360;
            return degrees;
        }
        /// <summary>
        /// Esta função, tem a responsabilidade de converter o angulo fornecido em graus e converte-lo para forma sexagecimal.
        /// </summary>
        /// <param name="degrees">Angulo em graus para converter em forma sexagesimal</param>
        /// <returns></returns>
        public static string ToSexagesimal(this double degrees)
        {
            // Both flags are always true, so the first format, with two-decimal seconds, is the
            // one used.
            bool showSec = true, showCent = true;
            // Rounding before the split turns 29.99999 into 30° rather than 29°59'59.99''. The
            // loop below also handles the 450 that GetAzimut can produce.
            degrees = Math.Round(degrees, 4);
            while (degrees >= 360) degrees -= 360;

            int deg = (int)degrees;
            double min = (degrees - deg) * 60;

            int mint = (int)min;
            double sec = (min - mint) * 60;
            if (showSec && showCent) return string.Format("{0}°{1}'{2:0.00}''", deg, mint, Math.Round(sec, 2));
            else if (showSec) return string.Format("{0}°{1}'{2}''", deg, mint, Math.Round(sec, 0));
            else return string.Format("{0}°{1}'", deg, mint);
        }
        /// <summary>
        /// Esta função, tem a responsabilidade de juntar o quadrante onde está o ponto e juntar ao angulo para ficar completo
        /// </summary>
        /// <param name="direction">Angulo em graus</param>
        /// <param name="sexagesimalDegrees">Angulo em coordenadas sexagesimais</param>
        /// <returns></returns>
        public static string ToGeographicCoordinates(this double direction, string sexagesimalDegrees)
        {
            string ret = string.Empty;
            if (direction >= 0 && direction <= 90)
            {
                ret = " N " + sexagesimalDegrees + " E ";
                // When the direction is exactly 90 or 270, the E/W letter is left off.
                if (direction == 90) ret = " N " + sexagesimalDegrees + "   ";
            }
            if (direction > 90 && direction <= 180) ret = " N " + sexagesimalDegrees + " W ";
            if (direction > 180 && direction <= 270)
            {
                ret = " S " + sexagesimalDegrees + " W ";
                if (direction == 270) ret = " S " + sexagesimalDegrees + "   ";
            }
            if (direction > 270) ret = " S " + sexagesimalDegrees + " E ";

            return ret;
        }

    }
}
