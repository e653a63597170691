/*
 * Pairs a display name with an entity and extra data; ToString returns the name for lists.
 */
using Autodesk.Aec.DatabaseServices;

namespace Nameless.TelriTec.Reports.Core.Model
{
    public class EntityNameItem
    {
        public string Name;
        public Entity Entity;
        public object Extra;

        public override string ToString()
        {
            return Name;
        }
    }
}
