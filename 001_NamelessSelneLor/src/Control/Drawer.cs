/*
 * Static helpers that create drawing entities through transaction wrappers: a closed rectangle
 * outline, any number of entities in one call, and vertex labels along a polyline.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control.Transactions;
using Nameless.SelneLor.Model;
using Nameless.SelneLor.Runtime;

namespace Nameless.SelneLor.Control
{
    public class Drawer
    {
        /// <summary>
        /// The rectangle lies in the XY plane with Z dropped, and its corners run min, (minX,maxY),
        /// max, (maxX,minY). ObjectId.Null comes back if the transaction returned no ids.
        /// </summary>
        public static ObjectId BoundingBox(Point3d min, Point3d max, string layerName = "0")
        {
            Point2d[] pts = new Point2d[] {
                new Point2d(min.X, min.Y),
                new Point2d(min.X, max.Y),
                new Point2d(max.X, max.Y),
                new Point2d(max.X, min.Y)
            };

            var poly = new Polyline();
            for (int i = 0; i < pts.Length; i++) poly.AddVertexAt(i, pts[i], 0, 0, 0);
            poly.Layer = layerName;
            poly.Closed = true;

            var action = new TransactionWrapper<Entity, ObjectIdCollection>(DrawerTransactions.DrawEntityTransaction);
            var ret = action.Run(poly);
            return ret.Count > 0 ? ret[0] : default;

        }

        internal static ObjectIdCollection Entity(params Entity[] ents)
        {
            var action = new TransactionWrapper<Entity, ObjectIdCollection>(DrawerTransactions.DrawEntityTransaction);
            return action.Run(ents);
        }

        /// <summary>
        /// Does nothing for a null polyline. Otherwise it constructs the annotation layer object
        /// before drawing, then forwards the start indices, direction and text height to the
        /// vertex-drawing transaction.
        /// </summary>
        internal static void Tag(Polyline pl, int plStartIndex, bool isNextDirection, int startIndex, double txtHeight)
        {
            if (pl != null)
            {
                new AutoCADLayer("C-ANOT-CC-VERT", App_Constants.LAYER_CC_TXT_COLOR);

                var transaction = new TransactionVoidWrapper<object>(DrawerTransactions.DrawPolylineVertices);
                transaction.Run(pl, startIndex, isNextDirection, plStartIndex, txtHeight);
            }
        }
    }
}
