namespace Nameless.TelriTec.Reports.Core.Controller.Reports.CL
{
    public interface IHTMLReportable
    {
        /// <summary>
        /// The object as one or more HTML table rows.
        /// </summary>
        string ToHTMLFormat();
    }
}
