/*
 * A mutable point with X and Y coordinates as doubles, set by the constructor or the properties.
 */
namespace C3D_GALIBO_FENROVEL.Gauge.Common
{
    public class gPoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public gPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
