/*
 * Holds a report's heading values as settable properties: report type, month, numeric year, road,
 * sector and two text fields.
 */
namespace Nameless.TelriTec.Reports.Core.Model
{
    public class CLReportHeaders
    {
        public string ReportType { get; set; }
        public string Month { get; set; }
        public int Year { get; set; }
        public string Road { get; set; }
        public string Sector { get; set; }
        public string Dm { get; set; }
        public string ADm { get; set; }
    }
}
