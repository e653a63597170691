/*
 * Renders one earthwork row: accumulated and partial distance, then surface, partial volume and
 * total volume for cut and for fill, as eight HTML cells. The partial distance and fill surface
 * cells each span two columns, so the row covers ten. Cut and Fill must be set before rendering,
 * and NaN values print as empty cells.
 */
using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using static Nameless.TelriTec.Reports.Core.Controller.ReportUtils;

namespace Nameless.TelriTec.Reports.Core.Model
{
    public class EarthCubicationRow : IHTMLReportable
    {
        public double DistAcum;
        public double DistParcial;
        public EarthCubicationRegistry Cut;
        public EarthCubicationRegistry Fill;

        public string ToHTMLFormat()
        {
            string content = string.Empty;
            string html = string.Empty;

            string className = "tg-baqh-none-center";

            content += content.AddTableData(DistAcum.FormatDouble(), className);
            content += content.AddTableData(DistParcial.FormatDouble(), className, 2);
            content += content.AddTableData(Cut.Surface.FormatDouble(), className);
            content += content.AddTableData(Cut.VolumeParcial.FormatDouble(), className);
            content += content.AddTableData(Cut.VolumeTotal.FormatDouble(), className);
            content += content.AddTableData(Fill.Surface.FormatDouble(), className, 2);
            content += content.AddTableData(Fill.VolumeParcial.FormatDouble(), className);
            content += content.AddTableData(Fill.VolumeTotal.FormatDouble(), className);
            return html.AddTableRow(content);
        }
    }
}
