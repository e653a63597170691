/*
 * Enumerates four station kinds with fixed integer values 0 to 3, plus None at -1.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Nameless.SelneLor.Civil.Resources;
using Nameless.SelneLor.Civil.Runtime;

namespace Nameless.SelneLor.Civil.Model {
    public enum StationType {
        None = -1,
        PST = 0,
        PC = 1,
        PT = 2,
        PI = 3
    }
}
