/*
 * Lets the user pick the EST or PV point in the drawing through an editor-interaction wrapper
 * bound to a form control. It then passes the picked point to the options object, which accepts or
 * rejects it.
 */
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Model;
using Nameless.SelneLor.Resources;
using Nameless.SelneLor.Runtime;
using System.Windows.Forms;

namespace Nameless.SelneLor.Control
{
    public class CC_Actions
    {
        internal static Point3d SelectEST(System.Windows.Forms.Control control, OptionsCC opt)
        {
            var wEST = new EditorUserInteractionWrapper<object, Point3d>(control, (data) =>
            {
                var pt = new Picker(Notices.SelPt_Est);
                // A cancelled or failed pick yields default(Point3d), the origin, and the
                // validator judges that point like any other.
                if (pt.Point(out Point3d res)) return res;
                else return default;
            });

            return opt.ValidateEst(wEST.Run());
        }
        internal static Point3d SelectPV(System.Windows.Forms.Control control, OptionsCC opt)
        {
            var wPV = new EditorUserInteractionWrapper<object, Point3d>(control, (data) =>
            {
                var pt = new Picker(Notices.SelPt_PV);
                if (pt.Point(out Point3d res)) return res;
                else return default;
            });

            return opt.ValidatePV(wPV.Run());
        }
    }
}
