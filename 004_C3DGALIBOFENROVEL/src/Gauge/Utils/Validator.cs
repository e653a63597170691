/*
 * Parses text as a double with the current culture, returning 0 for null or unparsable input, so
 * invalid text cannot be told apart from "0".
 */
namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    public static class Validator
    {
        public static double ValidateString(string str)
        {
            double result = 0;
            if(double.TryParse(str, out result))
            {
                return result;
            }
            return 0;
        }
    }
}
