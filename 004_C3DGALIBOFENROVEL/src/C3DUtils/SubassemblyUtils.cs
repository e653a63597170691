/*
 * Looks up a subassembly by name in the active Civil 3D drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace C3D_GALIBO_FENROVEL.C3DUtils
{
    public static class SubassemblyUtils
    {
        /// <summary>
        /// The drawing's subassembly of that name, if it has one.
        /// </summary>
        public static (bool, ObjectId) HasSub(string name)
        {
            foreach (ObjectId id in CivilApplication.ActiveDocument.SubassemblyCollection)
            {
                // Each entry is opened for read, and the first exact name match wins.
                if (id.GetObject(OpenMode.ForRead) is Subassembly sub && sub.Name == name)
                    return (true, id);
            }
            // When nothing matches, the result is false with ObjectId.Null, so check the flag
            // first.
            return (false, ObjectId.Null);
        }
    }
}
