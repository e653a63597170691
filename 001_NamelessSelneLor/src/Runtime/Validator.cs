using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Nameless.SelneLor.Runtime
{
    public static class Validator
    {
        private static int IndexOfVertex(Point3d pt, Polyline pl)
        {
            for (int i = 0; i < pl.NumberOfVertices; i++)
                if (pl.GetPoint3dAt(i).IsEqualTo(pt)) return i;
            return -1;
        }

        /// <summary>
        /// True when pt is one of pl's vertices. A null polyline has none.
        /// </summary>
        public static bool IsVertexValid(Point3d pt, Polyline pl) => pl != null && IndexOfVertex(pt, pl) != -1;

        /// <summary>
        /// True when pt is the vertex just after or just before ptEst, wrapping around the closed
        /// polyline.
        /// </summary>
        public static bool IsNextOrBefore(Point3d pt, Point3d ptEst, Polyline pl)
        {
            int n = pl.NumberOfVertices;
            int i = IndexOfVertex(pt, pl), est = IndexOfVertex(ptEst, pl);
            return i != -1 && est != -1 && (i == (est + 1) % n || i == (est + n - 1) % n);
        }

        /// <summary>
        /// An open polyline whose last vertex lies on its first is closed: the repeated vertex goes
        /// and Closed is set.
        /// </summary>
        public static void ClosePoly(Polyline pl)
        {
            if (pl == null || pl.Closed || pl.NumberOfVertices < 4) return;
            if (!pl.GetPoint3dAt(0).IsEqualTo(pl.GetPoint3dAt(pl.NumberOfVertices - 1))) return;

            using (Transaction tr = pl.Database.TransactionManager.StartTransaction())
            {
                var plw = tr.GetObject(pl.ObjectId, OpenMode.ForWrite) as Polyline;
                plw.RemoveVertexAt(plw.NumberOfVertices - 1);
                plw.Closed = true;
                tr.Commit();
            }
        }
    }
}
