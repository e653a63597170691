using Autodesk.AutoCAD.DatabaseServices;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// One side of a construction table: its bearing or azimuth, distance and end coordinates.
    /// </summary>
    public abstract class BasicRow
    {
        public bool UseAzimuth;
        public double X;
        public double Y;
        public int NumOfDecimals;
        public object Parent;
        public string Azimut;
        public string Rumbo;
        public string ArcRumbo;
        public double Distancia;
        public string ArcDistancia;

        public abstract Handle Handle { get; }

        /// <summary>
        /// The row's cells, in the table's column order.
        /// </summary>
        public abstract string[] Data { get; }
    }
}
