/*
 * Returns the ObjectId of a named subassembly in the active Civil document. It reuses one found by
 * SubassemblyUtils.HasSub, or otherwise imports it at the origin from a .pkt file next to the
 * running assembly. The two methods differ only in name and file.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using C3D_GALIBO_FENROVEL.C3DUtils;
using Autodesk.AutoCAD.DatabaseServices;

namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    public static class GaugeSelector
    {
        public static ObjectId GetGauge()
        {
            // The .pkt path is resolved from the executing assembly's folder, so the file must
            // ship beside the DLL.
            string dlgDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string filePath = Path.Combine(dlgDir, "Contorno_9.pkt");

            CivilDocument CivilDoc = CivilApplication.ActiveDocument;
            ObjectId id = ObjectId.Null;
            (bool, ObjectId) result = SubassemblyUtils.HasSub("Galibo");
            // HasSub returns (found, id). Importing happens only when no subassembly with this
            // name exists, so repeated calls reuse the first one.
            if (!result.Item1)
            {
                id = CivilDoc.SubassemblyCollection.ImportSACSubassembly("Galibo", filePath, new Point3d(0, 0, 0));
            }
            else
            {
                id = result.Item2;
            }

            return id;
        }

        public static ObjectId GetElecGauge()
        {
            string dlgDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string filePath = Path.Combine(dlgDir, "Contorno_0.pkt");

            CivilDocument CivilDoc = CivilApplication.ActiveDocument;
            ObjectId id = ObjectId.Null;
            (bool, ObjectId) result = SubassemblyUtils.HasSub("Electrico");
            if (!result.Item1)
            {
                id = CivilDoc.SubassemblyCollection.ImportSACSubassembly("Electrico", filePath, new Point3d(0, 0, 0));
            }
            else
            {
                id = result.Item2;
            }

            return id;
        }
    }
}
