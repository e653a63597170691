// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.Geometry, only the members the plug-ins call,
// computed for real.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Tolerance
    {
        public static Tolerance Global { get; } = new Tolerance { EqualPoint = 1e-10, EqualVector = 1e-12 };
        public double EqualPoint { get; set; }
        public double EqualVector { get; set; }
    }

    public struct Point2d
    {
        public double X { get; }
        public double Y { get; }
        public Point2d(double x, double y) { X = x; Y = y; }
        public double GetDistanceTo(Point2d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
        public Vector2d GetVectorTo(Point2d p) => new Vector2d(p.X - X, p.Y - Y);
        public bool IsEqualTo(Point2d p) => GetDistanceTo(p) <= Tolerance.Global.EqualPoint;
        public override string ToString() => $"({X},{Y})";
    }

    public struct Point3d
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double DistanceTo(Point3d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y) + (p.Z - Z) * (p.Z - Z));
        public bool IsEqualTo(Point3d p) => DistanceTo(p) <= Tolerance.Global.EqualPoint;
        public override string ToString() => $"({X},{Y},{Z})";
    }

    public struct Vector2d
    {
        public double X { get; }
        public double Y { get; }
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        /// <summary>Angle from +X, counterclockwise, in [0, 2π).</summary>
        public double Angle { get { var a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
    }

    public struct Extents3d
    {
        public Point3d MinPoint { get; }
        public Point3d MaxPoint { get; }
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
    }

    public class LineSegment2d
    {
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public LineSegment2d(Point2d start, Point2d end) { StartPoint = start; EndPoint = end; }
        public double Length => StartPoint.GetDistanceTo(EndPoint);
        public Vector2d Direction { get { var v = StartPoint.GetVectorTo(EndPoint); return new Vector2d(v.X / v.Length, v.Y / v.Length); } }
    }

    /// <summary>
    /// An arc from its chord and bulge. As in the host, StartAngle is 0 and EndAngle is the included
    /// angle, both measured from the reference vector (centre to start point).
    /// </summary>
    public class CircularArc2d
    {
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public Point2d Center { get; }
        public double Radius { get; }
        public double StartAngle => 0;
        public double EndAngle { get; }
        public bool IsClockWise { get; }

        /// <summary>
        /// The host's CircularArc2d constructor from a bulge takes a fourth argument, a flag saying
        /// how the bulge is read; this stub has no such flag and always reads the bulge as the
        /// tangent of a quarter of the included angle.
        /// </summary>
        public CircularArc2d(Point2d start, Point2d end, double bulge)
        {
            StartPoint = start;
            EndPoint = end;
            EndAngle = 4 * Math.Atan(Math.Abs(bulge));
            IsClockWise = bulge < 0;
            double c = start.GetDistanceTo(end);
            Radius = c / (2 * Math.Sin(EndAngle / 2));
            // The centre lies on the chord's perpendicular, at the sagitta's far side.
            double d = Radius * Math.Cos(EndAngle / 2) * Math.Sign(bulge);
            double mx = (start.X + end.X) / 2, my = (start.Y + end.Y) / 2;
            double nx = -(end.Y - start.Y) / c, ny = (end.X - start.X) / c;
            Center = new Point2d(mx + nx * d, my + ny * d);
        }
    }
}
