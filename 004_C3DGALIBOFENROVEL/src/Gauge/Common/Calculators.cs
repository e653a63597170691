using C3D_GALIBO_FENROVEL.Gauge.Interfaces;
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Gauge.Common
{
    /// <summary>
    /// The terms of the random margins for a point of the reference profile at half-width h and
    /// height Hcr, in metres. A lateral term at height Hcr is the tilt's tangent times the height
    /// above the roll centre; a vertical term at half-width h is the tilt's tangent times h.
    /// </summary>
    public class BaseCalculator
    {
        protected readonly IParameters P;

        /// <summary>Suspension-adjustment and load-asymmetry tilts, degrees.</summary>
        const double SuspensionTilt = 0.23, LoadTilt = 0.77;

        public BaseCalculator(IParameters parameters)
        {
            P = parameters;
        }

        static double Tan(double degrees) => Math.Tan(degrees * Math.PI / 180);
        protected double AboveRollCentre(double Hcr) => Math.Max(Hcr - P.hc0, 0);

        /// <summary>Cant tolerance, m: tighter above 120 km/h, wider on sidings.</summary>
        protected static double CantTolerance(int trackType, double velocity) => trackType == 0 ? (velocity > 120 ? 0.015 : 0.020) : 0.025;

        /// <summary>Cant irregularity of the track geometry, m: larger at low speeds, where track quality is lower.</summary>
        protected static double GeometryDefect(double velocity) => velocity <= 80 ? 0.015 : velocity <= 160 ? 0.010 : 0.005;

        /// <summary>Lateral track-position tolerance, m.</summary>
        public double Get_Tvia(int trackType) => trackType == 0 ? 0.025 : 0.050;

        /// <summary>Lateral: the body's lean on its suspension over the track's cant irregularities.</summary>
        public double Get_DBG(int type, double Hcr, int trackType, double velocity) =>
            P.Get_S0(type, Hcr) * GeometryDefect(velocity) / P.L * AboveRollCentre(Hcr);

        /// <summary>Lateral: the cant tolerance, tilting the whole vehicle and leaning it on its suspension.</summary>
        public double Get_DBC(int type, double Hcr, int trackType, double velocity) =>
            CantTolerance(trackType, velocity) / P.L * (Hcr + P.Get_S0(type, Hcr) * AboveRollCentre(Hcr));

        public double Get_DBsu(int type, double Hcr) => Tan(SuspensionTilt) * AboveRollCentre(Hcr);

        public double Get_DBca(int type, double Hcr) => Tan(LoadTilt) * AboveRollCentre(Hcr);

        public double Get_Dosca(int type, double Hcr, int trackType, int trackState) =>
            Tan(P.Get_Aosca(type, Hcr, trackType, trackState)) * AboveRollCentre(Hcr);

        /// <summary>Vertical, inside: the cant tolerance and irregularities, less the suspension's share.</summary>
        public double Get_DHGCi(int type, double Hcr, double h, int trackType, double velocity) =>
            (CantTolerance(trackType, velocity) + GeometryDefect(velocity)) / P.L * h * (1 - P.Get_S0(type, Hcr));

        /// <summary>Vertical, outside: the same with the suspension's share added.</summary>
        public double Get_DHGCa(int type, double Hcr, double h, int trackType, double velocity) =>
            (CantTolerance(trackType, velocity) + GeometryDefect(velocity)) / P.L * h * (1 + P.Get_S0(type, Hcr));

        public double Get_DHsu(double h) => Tan(SuspensionTilt) * h;

        public double Get_DHca(double h) => Tan(LoadTilt) * h;

        public double Get_DHosca(int type, double Hcr, double h, int trackType, int trackState) =>
            Tan(P.Get_Aosca(type, Hcr, trackType, trackState)) * h;
    }

    /// <summary>
    /// Root sums of squares of the random terms, scaled by C. J3 takes every lateral term, J4 all but
    /// the track-position tolerance; the starred ones leave out the oscillation. Likewise Vi/Va take
    /// the inside or outside cant term, 1 with the vertical track tolerance, 2 without.
    /// </summary>
    public class DACalculator : IDACalculator
    {
        static double Rss(params double[] terms) => Math.Sqrt(terms.Sum(t => t * t));

        public double[] Get_J(double[] p)
        {
            double c = p[6];
            return new[] {
                Rss(p[0], p[1], p[2], p[3], p[4], p[5]),
                c * Rss(p[0], p[1], p[2], p[3], p[4], p[5]),
                c * Rss(p[1], p[2], p[3], p[4], p[5]),
                c * Rss(p[0], p[1], p[2], p[3], p[4]),
                c * Rss(p[1], p[2], p[3], p[4]) };
        }

        public double[] Get_V(double[] p)
        {
            double c = p[6];
            return new[] {
                Rss(p[0], p[1], p[2], p[3], p[4], p[5]),
                c * Rss(p[0], p[1], p[3], p[4], p[5]),
                c * Rss(p[0], p[2], p[3], p[4], p[5]),
                c * Rss(p[1], p[3], p[4], p[5]),
                c * Rss(p[2], p[3], p[4], p[5]),
                c * Rss(p[0], p[1], p[3], p[4]),
                c * Rss(p[0], p[2], p[3], p[4]),
                c * Rss(p[1], p[3], p[4]),
                c * Rss(p[2], p[3], p[4]) };
        }
    }

    /// <summary>
    /// The kinematic gauge and its margins, for either track system. Contour 1 is the reference
    /// profile widened by the additional overthrow (Si inside, Sa outside) and the quasi-static
    /// lean above the roll centre: inside from cant excess beyond D0, outside from cant deficiency
    /// beyond I0. Contours 2, 3 and 4 add the random margins J3/V1, J4/V2 and J3*/V1*: outward, and
    /// upward above the roll centre, downward below it. C is 1 below 0.5 m and 1.2 above.
    /// </summary>
    public class GaugeCalculator : BaseCalculator, IGaugeCalculatorType
    {
        readonly IDACalculator DA;

        public GaugeCalculator(IParameters parameters, IDACalculator da) : base(parameters)
        {
            DA = da;
        }

        double Radius(GaugeOptions o) => o.Radius > 0 ? o.Radius : double.PositiveInfinity;

        /// <summary>Cant deficiency, m: the cant that would balance the speed on this radius, less the cant.</summary>
        public double CantDeficiency(GaugeOptions o) => P.L * Math.Pow(o.Velocity / 3.6, 2) / (9.81 * Radius(o)) - o.Cant;

        static double C(double Hcr) => Hcr < 0.5 ? 1 : 1.2;

        double[] J(GaugeOptions o, double Hcr) => DA.Get_J(new[] {
            Get_Tvia(o.TrackType),
            Get_DBG(o.GaugeShapeType, Hcr, o.TrackType, o.Velocity),
            Get_DBC(o.GaugeShapeType, Hcr, o.TrackType, o.Velocity),
            Get_DBsu(o.GaugeShapeType, Hcr),
            Get_DBca(o.GaugeShapeType, Hcr),
            Get_Dosca(o.GaugeShapeType, Hcr, o.TrackType, o.TrackState), C(Hcr) });

        double[] V(GaugeOptions o, double Hcr, double h) => DA.Get_V(new[] {
            0.02,
            Get_DHGCi(o.GaugeShapeType, Hcr, h, o.TrackType, o.Velocity),
            Get_DHGCa(o.GaugeShapeType, Hcr, h, o.TrackType, o.Velocity),
            Get_DHsu(h),
            Get_DHca(h),
            Get_DHosca(o.GaugeShapeType, Hcr, h, o.TrackType, o.TrackState), C(Hcr) });

        public void Get_B(GaugeShape shape, GaugeOptions o)
        {
            double r = Radius(o), deficiency = CantDeficiency(o);
            for (int n = 0; n < shape.NumPoints; n++)
            {
                foreach (var (side, inside) in new[] { (shape.LeftCoordinates, true), (shape.RightCoordinates, false) })
                {
                    double b = side[0, n], Hcr = side[1, n];
                    double lean = P.Get_S0(o.GaugeShapeType, Hcr) / P.L * Math.Max(inside ? -deficiency - P.D0 : deficiency - P.I0, 0) * AboveRollCentre(Hcr);
                    double b1 = b + (inside ? P.Get_Si(o.GaugeShapeType, Hcr, r) : P.Get_Sa(o.GaugeShapeType, Hcr, r)) + lean;
                    var j = J(o, Hcr);
                    side[2, n] = b1;
                    side[4, n] = b1 + j[1];
                    side[6, n] = b1 + j[2];
                    side[8, n] = b1 + j[3];
                }
            }
        }

        public void Get_H(GaugeShape shape, GaugeOptions o)
        {
            for (int n = 0; n < shape.NumPoints; n++)
            {
                foreach (var (side, inside) in new[] { (shape.LeftCoordinates, true), (shape.RightCoordinates, false) })
                {
                    double b = side[0, n], Hcr = side[1, n];
                    double sign = Hcr >= P.hc0 ? 1 : -1;
                    var v = V(o, Hcr, b);
                    side[3, n] = Hcr;
                    side[5, n] = Hcr + sign * (inside ? v[1] : v[2]);
                    side[7, n] = Hcr + sign * (inside ? v[3] : v[4]);
                    side[9, n] = Hcr + sign * (inside ? v[5] : v[6]);
                }
            }
        }
    }
}
