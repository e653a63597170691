/*
 * Writes the left and right envelope points into the active drawing's subassembly as 36 double
 * parameters inside one committed transaction. Each side is padded to exactly 9 points first. The
 * parameters are then filled in four blocks of 9 ordered by DisplayOrder: left X, right X, left Y,
 * right Y.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Models;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    public class GaugeMapper
    {
        public static void Map(GaugeShape contorno, List<gPoint> leftPoints, List<gPoint> rightPoints)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            ObjectId Sc_Id = contorno.SubAssemblyId;

            using Transaction trans = acDB.TransactionManager.StartTransaction();
            Subassembly sub = trans.GetObject(Sc_Id, OpenMode.ForWrite) as Subassembly;
            var parametros = sub.ParamsDouble.OrderBy(p => p.DisplayOrder).ToArray();
            // Both lists must be non-empty, because padding repeats the last element; an empty
            // list fails on index -1.
            int n = leftPoints.Count;
            int m = rightPoints.Count;
            int limit = 9;
            if (n < limit)
            {
                // Padding mutates the caller's lists. Example: 6 left points gives indices 6..8
                // holding the element at index 5. Lists longer than 9 keep only their first 9
                // points.
                for (int i = leftPoints.Count; i < limit; i++)
                {
                    leftPoints.Add(leftPoints[leftPoints.Count - 1]);
                }
            }

            if (m < limit)
            {
                for (int i = rightPoints.Count; i < limit; i++)
                {
                    rightPoints.Add(rightPoints[rightPoints.Count - 1]);
                }
            }

            // Block offsets: left X at 0..8, right X at 9..17, left Y at 18..26, right Y at
            // 27..35.
            for (int i = 0; i < limit; i++)
            {
                parametros[i].Value = leftPoints[i].X;
                parametros[i + limit].Value = rightPoints[i].X;

                parametros[i + 2 * limit].Value = leftPoints[i].Y;
                parametros[i + 3 * limit].Value = rightPoints[i].Y;
            }

            trans.Commit();
        }
    }
}
