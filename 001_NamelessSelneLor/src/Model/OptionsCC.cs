using Autodesk.AutoCAD.Geometry;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// What the construction-table dialog gathers: the EST and PV points, the travel direction and
    /// the table's presentation.
    /// </summary>
    public class OptionsCC
    {
        public Point3d PtEst;
        public Point3d PtPV;
        public int PtEstIndex = -1;
        public bool NextDirection;
        public bool IsAzimuth;
        public int NumOfDecimals = 2;
        public bool EnableVertexTagging;
        public int VertexStartIndex = 1;
        public int TextSize;

        public virtual Point3d ValidateEst(Point3d pt) => pt;

        public virtual Point3d ValidatePV(Point3d pt) => pt;
    }
}
