using Autodesk.AutoCAD.DatabaseServices;

namespace C3D_GALIBO_FENROVEL.Gauge.Models
{
    /// <summary>
    /// A gauge's contours, per side, as [column, point]: 0 and 1 the reference profile's half-width
    /// and height, then b1..b4 in 2, 4, 6, 8 and h1..h4 in 3, 5, 7, 9. Left is the inside of the curve.
    /// </summary>
    public class GaugeShape
    {
        public int NumPoints { get; }
        public int Columns => 10;
        public double[,] LeftCoordinates { get; }
        public double[,] RightCoordinates { get; }
        public ObjectId SubAssemblyId { get; set; }

        public GaugeShape(int numPoints)
        {
            NumPoints = numPoints;
            LeftCoordinates = new double[Columns, numPoints];
            RightCoordinates = new double[Columns, numPoints];
        }
    }

    public class GaugeOptions
    {
        public int GaugeShapeType { get; set; }
        /// <summary>0 general track, 1 sidings and depots.</summary>
        public int TrackType { get; set; }
        /// <summary>0 CLC, 1 PLC.</summary>
        public int TrackState { get; set; }
        /// <summary>km/h.</summary>
        public double Velocity { get; set; }
        /// <summary>m; 0 or less is straight track.</summary>
        public double Radius { get; set; }
        /// <summary>Cant, m.</summary>
        public double Cant { get; set; }
    }
}
