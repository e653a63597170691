using Nameless.TelriTec.Reports.Core.Model;
using System;
using System.IO;
using System.Reflection;

namespace Nameless.TelriTec.Reports.Core.Controller.Reports
{
    /// <summary>
    /// An HTML report made from a template in Templates/ beside the assembly: the header fields and
    /// the rows replace the template's {{...}} marks. Reports are written to ReportFolder.
    /// </summary>
    public class HtmlReport
    {
        public readonly string TemplateName;
        public string Html { get; private set; }

        public HtmlReport(string templateName)
        {
            TemplateName = templateName;
        }

        public string ReportFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TelriTec Reports");

        public string TemplatePath => Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates", TemplateName);

        public void Fill(CLReportHeaders headers, string rows)
        {
            Html = File.ReadAllText(TemplatePath)
                .Replace("{{REPORT_TYPE}}", headers.ReportType)
                .Replace("{{MONTH}}", headers.Month)
                .Replace("{{YEAR}}", headers.Year.ToString())
                .Replace("{{ROAD}}", headers.Road)
                .Replace("{{SECTOR}}", headers.Sector)
                .Replace("{{DM}}", headers.Dm)
                .Replace("{{ADM}}", headers.ADm)
                .Replace("{{ROWS}}", rows);
        }

        /// <summary>
        /// Writes the report as a new file named after the template and the time; returns its path.
        /// </summary>
        public string Save()
        {
            Directory.CreateDirectory(ReportFolder);
            string path = Path.Combine(ReportFolder, $"{Path.GetFileNameWithoutExtension(TemplateName)}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.html");
            File.WriteAllText(path, Html);
            return path;
        }
    }
}
