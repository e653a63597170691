/*
 * Registers the plugin's AutoCAD command-line commands through CommandMethod attributes and hands
 * each one to a window or to CommandUtils. SUMMON_VF_EDITOR opens the cross-section editor, the
 * three CL_REPORT commands open the report windows built in CommandUtils, and the DEV commands
 * dump an entity as JSON or print the report folder.
 */
using System.IO.Compression;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using CivilEntities = Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using Nameless.TelriTec.Reports.Core.View.Windows;
using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Model;
using Nameless.TelriTec.Reports.Core.Controller;
using Autodesk.Aec.Geometry;
using Newtonsoft.Json.Linq;

namespace Nameless.TelriTec.Reports.Core.Runtime
{
    public class Commands
    {

        /// <summary>
        /// Command for AutoCAD Command Line
        /// </summary>
        [CommandMethod("SUMMON_VF_EDITOR")]
        public void SummonVFEditor()
        {
            // The editor window is shown modally, with no transaction open around it.
            CrossSectionEditorWindow vw = new CrossSectionEditorWindow();
            vw.ShowDialog();
        }

        [CommandMethod("CL_REPORT_SLOPE_ELEMENT_ROW")]
        public void SummonSlopeElementReport()
        {
            CommandUtils.SummonSlopeElementRowReport();
        }

        [CommandMethod("CL_REPORT_RECTAS_CURVAS_ROW")]
        public void SummonRectasCurvasReport()
        {
            CommandUtils.SummonRectasCurvesReport();
        }

        [CommandMethod("CL_REPORT_EARTH_CUBICATION_ROW")]
        public void SummonEarthCubicationReport()
        {
            CommandUtils.SummonEarthCubicReport();
        }

        [CommandMethod("DEV_SNOOP_ALIGNMENT")]
        public void SnoopAlignment()
        {
            CommandUtils.SnoopAlignment();
        }

        [CommandMethod("DEV_PRINT_REPORT")]
        public void PrintReport()
        {    
            // Like CommandUtils.PrintReportPath, but it has no exception handling and prints the
            // folder without a label, so an exception from HtmlReport leaves this method.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            HtmlReport report = new HtmlReport("RectasCurvasView.html");
            ed.WriteMessage(report.ReportFolder);
        }
    }
}
