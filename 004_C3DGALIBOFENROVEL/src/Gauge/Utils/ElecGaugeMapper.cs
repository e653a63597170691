/*
 * Writes a computed shape into the active drawing's subassembly as double parameters, inside one
 * transaction that is committed at the end. Rows 4 and 5 of the left and right coordinate matrices
 * are laid out in four consecutive blocks of NumPoints parameters.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using C3D_GALIBO_FENROVEL.Gauge.Models;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    public class ElecGaugeMapper
    {
        public static void Map(GaugeShape contorno)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            ObjectId Sc_Id = contorno.SubAssemblyId;

            using Transaction trans = acDB.TransactionManager.StartTransaction();
            Subassembly sub = trans.GetObject(Sc_Id, OpenMode.ForWrite) as Subassembly;
            // Parameters are ordered by DisplayOrder, so block placement depends on that order and
            // the subassembly needs at least 4 * NumPoints double parameters. If the id is not a
            // Subassembly, sub is null and this line throws.
            var parametros = sub.ParamsDouble.OrderBy(p => p.DisplayOrder).ToArray();
            int n = contorno.NumPoints;
            for (int i = 0; i < n; i++)
            {
                // Blocks: left row 4 at [0, n), right row 4 at [n, 2n), left row 5 at [2n, 3n),
                // right row 5 at [3n, 4n).
                parametros[i].Value = contorno.LeftCoordinates[4, i];
                parametros[i + 2 * n].Value = contorno.LeftCoordinates[5, i];

                parametros[i + n].Value = contorno.RightCoordinates[4, i];
                parametros[i + 3 * n].Value = contorno.RightCoordinates[5, i];
            }

            trans.Commit();
        }
    }
}
