/*
 * Holds one row of the alignment table for a vertex. It renders angle, distance, radius, Clot,
 * tangent, Desarrollo, Rectas, total distance and OBS as ten HTML cells in that order, with the
 * vertex name first.
 */
using Autodesk.AutoCAD.Geometry;

using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using static Nameless.TelriTec.Reports.Core.Controller.ReportUtils;

namespace Nameless.TelriTec.Reports.Core.Model
{
    public class RectaCurvaRow : IHTMLReportable
    {
        public string VertexName;
        public double Angle;
        public double Distance;
        public double Radius;
        public double Clot;
        public double Tangent;
        public double Desarrollo;
        public double Rectas;
        public double DistanceTotal;
        public string OBS;



        /// <summary>
        /// Text fields go into the cells as they are, and numbers go in with three decimals through
        /// FormatDouble, so NaN numbers print empty. Every cell shares one CSS class and none spans
        /// columns.
        /// </summary>
        public string ToHTMLFormat()
        {
            string content = string.Empty;
            string html = string.Empty;

            string className = "tg-baqh-none-center";

            content += content.AddTableData(VertexName, className);
            content += content.AddTableData(Angle.FormatDouble(), className);
            content += content.AddTableData(Distance.FormatDouble(), className);
            content += content.AddTableData(Radius.FormatDouble(), className);
            content += content.AddTableData(Clot.FormatDouble(), className);
            content += content.AddTableData(Tangent.FormatDouble(), className);
            content += content.AddTableData(Desarrollo.FormatDouble(), className);
            content += content.AddTableData(Rectas.FormatDouble(), className);
            content += content.AddTableData(DistanceTotal.FormatDouble(), className);
            content += content.AddTableData(OBS, className);
            return html.AddTableRow(content);
        }

        /// <summary>
        /// Short label with the total distance to two decimals, such as "name: 1,250.00" in an
        /// English culture.
        /// </summary>
        public override string ToString()
        {
            return $"{VertexName}: {DistanceTotal:N2}";
        }
    }
}
