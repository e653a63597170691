/*
 * Holds the helpers shared by the reports: figures taken from Civil 3D alignment entities, number
 * and station formatting, file dialog filters, HTML table fragments, VFEntry construction and the
 * closing dialog that offers to open a finished report. The HTML helpers return only the new
 * fragment, so row classes build a cell string, wrap it in a row and concatenate the results
 * themselves. NaN marks a blank value, and the formatters turn it into an empty string.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Nameless.TelriTec.Reports.Core.Assets;
using Nameless.TelriTec.Reports.Core.Model;
using System;
using System.Diagnostics;
using System.Text;
using System.Windows;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    public static class ReportUtils
    {
        /// <summary>
        /// Grade is rise over run as a percent. For example, (0,100) to (200,104) gives 4/200·100 =
        /// 2%, and the length is the straight distance, about 200.04. Equal X coordinates divide by
        /// zero and give infinity or NaN.
        /// </summary>
        public static void CalculateSlope(this AlignmentLine alignment, out double slopePercent, out double slopeLength)
        {
            slopePercent = (alignment.EndPoint.Y - alignment.StartPoint.Y) / (alignment.EndPoint.X - alignment.StartPoint.X);
            slopePercent *= 100;
            slopeLength = alignment.StartPoint.GetDistanceTo(alignment.EndPoint);
        }

        /// <summary>
        /// Takes the grade in percent from start to center and from center to end, then divides the
        /// length by their difference. For example, start (0,0), center (50,1) and end (100,0) give
        /// 2% and -2%, a difference of 4, and with length 100 a k of 25.
        /// </summary>
        public static void CalculateKFactor(this AlignmentArc alignment, out double k)
        {
            double dm = (alignment.CenterPoint.Y - alignment.StartPoint.Y) / (alignment.CenterPoint.X - alignment.StartPoint.X);
            double c = (alignment.EndPoint.Y - alignment.CenterPoint.Y) / (alignment.EndPoint.X - alignment.CenterPoint.X);
            double el = dm * 100;
            c *= 100;
            double e = el - c;

            k = alignment.Length / e;
        }

        /// <summary>
        /// Angle of the chord from start point to end point, converted from radians to degrees; a
        /// chord pointing along +Y gives 90.
        /// </summary>
        public static double GetAngle(this AlignmentCurve alignment)
        {
            Point2d startPt = alignment.StartPoint;
            Point2d endPt = alignment.EndPoint;
            Vector2d vec = startPt.GetVectorTo(endPt);
            double angleRadian = vec.Angle;

            return (180 / Math.PI) * angleRadian;
        }

        /// <summary>
        /// Converts to gradians at 200/180 per degree after an offset: 180+angle when condition is
        /// false, 180-angle when true. For example, 90 gives 300 or 100.
        /// </summary>
        public static double ToGradian(this double angle, bool condition)
        {
            if (!condition)
                return (180 + angle) * (200 / 180.0);

            return (180 - angle) * (200 / 180.0);
        }

        /// <summary>
        /// Rounds to three decimals, then splits the value into whole kilometres and the remaining
        /// metres. For example, 12345.6789 rounds to 12345.679 and prints "12+345.679".
        /// </summary>
        public static string FormatStation(this double station)
        {
            if (double.IsNaN(station))
                return string.Empty;

            station = Math.Round(station, 3, MidpointRounding.AwayFromZero);
            double station_m = station / 1000;
            double km = Math.Truncate(station_m);
            double m = (station_m - (int)station_m) * 1000;
            return $"{km}+{m.ToString("000.000")}";
        }

        /// <summary>
        /// Text that does not parse in the current culture formats as station zero, "0+000.000".
        /// </summary>
        public static string FormatStation(this string station)
        {
            if (double.TryParse(station, out double value))
                return value.FormatStation();

            return 0.0.FormatStation();
        }


        public static string FormatDouble(this double value)
        {
            if (double.IsNaN(value)) return string.Empty;

            return $"{value:N3}";
        }

        /// <summary>
        /// Builds a dialog filter in the form "description|pattern", with extensions upper-cased in
        /// both parts. For example, {"dwg","dxf"} with "CAD" gives "CAD (*.DWG;*.DXF)|*.DWG;*.DXF".
        /// </summary>
        public static string FormatFileFilter(this string[] extFilter, string catName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(catName);
            sb.Append(" (");
            for (int i = 0; i < extFilter.Length; i++)
            {
                sb.Append("*.");
                sb.Append(extFilter[i].ToUpper());
                if (i < extFilter.Length - 1)
                    sb.Append(";");
            }

            sb.Append(")|");
            for (int i = 0; i < extFilter.Length; i++)
            {
                sb.Append("*.");
                sb.Append(extFilter[i].ToUpper());
                if (i < extFilter.Length - 1)
                    sb.Append(";");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The receiver is not part of the result; the caller appends the returned row, which ends
        /// in a newline.
        /// </summary>
        public static string AddTableRow(this string html, string content, string className = "")
        {
            if (className.Length > 0)
                return $"<tr class=\"{className}\">{content}</tr>\n";
            else
                return $"<tr>{content}</tr>\n";
        }

        /// <summary>
        /// Class and colspan attributes are added only when given; a colspan of 0 or less is left
        /// out.
        /// </summary>
        public static string AddTableData(this string html, string content, string className = "", int colspan = 0)
        {
            string args = string.Empty;
            if (className.Length > 0)
                args += $" class=\"{className}\"";
            if (colspan > 0)
                args += $" colspan=\"{colspan}\"";

            return $"<td{args}>{content}</td>";
        }

        /// <summary>
        /// Top-level entry with station and elevation shown. LeftOrientation is listed before
        /// Distance because the Distance setter picks the side from it.
        /// </summary>
        public static VFEntry CreateStation(double station, double elevation, double distance, bool isLeft, double desnivel)
        {
            return new VFEntry()
            {
                ElevationVisibility = System.Windows.Visibility.Visible,
                StationVisibility = System.Windows.Visibility.Visible,
                Station = station,
                LeftOrientation = isLeft,
                Desnivel = desnivel,
                Distance = distance,
                Elevation = elevation,
            };
        }

        /// <summary>
        /// Child entry linked to the given entry through Parent, with station and elevation hidden;
        /// the given entry itself is not changed.
        /// </summary>
        public static VFEntry AddDistance(this VFEntry entry, double distance, bool isLeft, double desnivel)
        {
            return new VFEntry()
            {
                Parent = entry,
                ElevationVisibility = System.Windows.Visibility.Collapsed,
                StationVisibility = System.Windows.Visibility.Collapsed,
                LeftOrientation = isLeft,
                Desnivel = desnivel,
                Distance = distance
            };
        }

        public static string AddSlopeElementRow(this string html, SlopeElementRow row)
        {
            return html + row.ToHTMLFormat();
        }

        /// <summary>
        /// On success the message is placed into the open-report question, and on Yes the HTML file
        /// is opened through the shell so its associated program handles it. If opening fails, the
        /// path is shown for manual opening. On failure the message is shown only when it is not
        /// empty.
        /// </summary>
        public static void ShowReportResult(this Window window,
                                            bool reportResult,
                                            string reportMessage,
                                            string pathToHtmlFile)
        {
            if (reportResult)
            {
                reportMessage = string.Format(Strings.ASK_OPEN_REPORT, reportMessage);
                if (MessageBox.Show(reportMessage, Strings.TITLE_REPORT, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Try to open the web report
                    try
                    {
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = pathToHtmlFile,
                            UseShellExecute = true
                        });
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("No se pudo abrir el reporte, por favor abra el reporte de manera manual en la ruta:\n" + pathToHtmlFile, Strings.TITLE_REPORT, MessageBoxButton.OK);
                    }
                }
            }
            else if (reportMessage != "")
                MessageBox.Show(reportMessage, Strings.TITLE_REPORT, MessageBoxButton.OK);
        }
    }
}
