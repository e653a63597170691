using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using Nameless.TelriTec.Reports.Core.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nameless.TelriTec.Reports.Core.Controller.Reports
{
    /// <summary>
    /// Builds one report: controller is the HtmlReport type that holds the template, CreateHeaders
    /// gives the header fields and GetReportData the rows for the object CreateReport receives.
    /// </summary>
    public class CLReportBuilder<T> where T : IHTMLReportable
    {
        public Func<CLReportHeaders> CreateHeaders;
        public Func<object, IEnumerable<T>> GetReportData;
        public readonly HtmlReport Report;

        public CLReportBuilder(Type controller)
        {
            Report = (HtmlReport)Activator.CreateInstance(controller);
        }

        public void CreateReport(object data)
        {
            Report.Fill(CreateHeaders(), string.Concat(GetReportData(data).Select(row => row.ToHTMLFormat())));
        }

        /// <summary>
        /// True when the report was written: fileName is its name, path the whole path. On failure
        /// fileName holds the error and path is empty.
        /// </summary>
        public bool Save(out string fileName, out string path)
        {
            try
            {
                path = Report.Save();
                fileName = System.IO.Path.GetFileName(path);
                return true;
            }
            catch (Exception ex)
            {
                fileName = ex.Message;
                path = string.Empty;
                return false;
            }
        }
    }
}
