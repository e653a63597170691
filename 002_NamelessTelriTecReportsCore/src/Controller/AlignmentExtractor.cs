/*
 * Copies the station range, length, direction and end points of a Civil 3D COM tangent into a
 * dictionary keyed by AlignmentCriteria, so each value can be looked up by criterion. Values are
 * stored boxed as object, so readers must cast them back.
 */
using Autodesk.AECC.Interop.Land;
using Nameless.TelriTec.Reports.Core.Model;
using System.Collections.Generic;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    public class AlignmentExtractor
    {
        public List<Dictionary<AlignmentCriteria, object>> Data;

        public Dictionary<AlignmentCriteria, object> ExtractFromAeccTangent(AeccAlignmentTangent ent)
        {
            var rtn = new Dictionary<AlignmentCriteria, object>();

            AddData(rtn, AlignmentCriteria.StartStation, ent.StartingStation);
            AddData(rtn, AlignmentCriteria.EndStation, ent.EndingStation);
            AddData(rtn, AlignmentCriteria.Length, ent.Length);
            AddData(rtn, AlignmentCriteria.Direction, ent.Direction);
            AddData(rtn, AlignmentCriteria.StartPoint, ent.StartPoint);
            AddData(rtn, AlignmentCriteria.EndPoint, ent.EndPoint);

            return rtn;
        }

        /// <summary>
        /// Inserts the value, or overwrites it when the key already exists, so setting one
        /// criterion twice keeps the last value without throwing.
        /// </summary>
        public void AddData(Dictionary<AlignmentCriteria, object> data, AlignmentCriteria criteria, object content)
        {
            if (data.ContainsKey(criteria))
            {
                data[criteria] = content;
                return;
            }

            data.Add(criteria, content);
        }
    }
}
