using Autodesk.AutoCAD.DatabaseServices;
using Nameless.SelneLor.Resources;
using Nameless.SelneLor.Runtime;

namespace Nameless.SelneLor.Model
{
    public class SelectionOptions
    {
        /// <summary>
        /// Asks for the parcel's boundary polyline; false when the prompt is cancelled.
        /// </summary>
        public virtual bool SelectParcel(out object parcel)
        {
            bool picked = new Picker(Notices.SelPolyline).Entity(new[] { typeof(Polyline) }, out Entity ent);
            parcel = ent;
            return picked;
        }
    }

    public class CCSelectionOptions : SelectionOptions { }
}
