/*
 * Builds the rows of the vertical profile table. Each SlopeElementRow starts with every number set
 * to NaN and both labels empty. The static factories fill only the columns their kind of row
 * needs, so the rest print as blank cells through FormatDouble. A table is made by calling the
 * factories in order and concatenating each row's HTML, which has nine cells with the distance
 * spanning two columns. SlopeElementRowOLD instead packs a curve start, its vertex and its curve
 * end into one object and emits three rows for it.
 */
using Autodesk.AutoCAD.Geometry;

using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using static Nameless.TelriTec.Reports.Core.Controller.ReportUtils;

namespace Nameless.TelriTec.Reports.Core.Model
{
    public class SlopeElementRow : IHTMLReportable
    {
        public string VertexName;
        public string C;
        public double DistanceTotal;
        public double CurveLength;
        public double ConvexK;
        public double ConcaveK;
        public double SlopePercent;
        public double SlopeLength;
        public double Elevation;

        /// <summary>
        /// NaN, not zero, marks a missing value, so unset columns render empty instead of 0.000.
        /// </summary>
        public SlopeElementRow()
        {
            VertexName = string.Empty;
            C = string.Empty;
            DistanceTotal = double.NaN;
            CurveLength = double.NaN;
            ConvexK = double.NaN;
            ConcaveK = double.NaN;
            SlopePercent = double.NaN;
            SlopeLength = double.NaN;
            Elevation = double.NaN;
        }

        /// <summary>
        /// Start row labelled "INICIO"; the distance defaults to 0.
        /// </summary>
        public static SlopeElementRow InitialRow(double elevation, double distance = 0)
        {
            return new SlopeElementRow() { VertexName = "INICIO", DistanceTotal = distance, Elevation = elevation };
        }
        /// <summary>
        /// End row labelled "FIN", with the given distance and elevation.
        /// </summary>
        public static SlopeElementRow LastRow(double elevation, double distance)
        {
            return new SlopeElementRow() { VertexName = "FIN", DistanceTotal = distance, Elevation = elevation };

        }
        /// <summary>
        /// Row that carries only the grade and its length, so every other cell stays blank.
        /// </summary>
        public static SlopeElementRow SlopeRow(double slopePercent, double slopeLength)
        {
            return new SlopeElementRow()
            {
                SlopePercent = slopePercent,
                SlopeLength = slopeLength
            };
        }
        /// <summary>
        /// The curve point label is "PC", or "FC" when isEndOfCurve is set, followed by the index;
        /// for example, 3 gives "PC3" or "FC3".
        /// </summary>
        public static SlopeElementRow CurvePointRow(int cIndex, double distance, double elevation, bool isEndOfCurve = false)
        {
            return new SlopeElementRow()
            {
                C = ($"{(isEndOfCurve ? 'F' : 'P')}C{cIndex}"),
                DistanceTotal = distance,
                Elevation = elevation,
            };
        }
        /// <summary>
        /// K goes to the convex or the concave column depending on isConvex; the other column stays
        /// NaN and prints blank.
        /// </summary>
        public static SlopeElementRow VertexCurveRow(int vIndex, double distance, double curveLength, double elevation, double K, bool isConvex = false)
        {
            var row = new SlopeElementRow()
            {
                VertexName = $"V-{vIndex}",
                DistanceTotal = distance,
                CurveLength = curveLength,
                Elevation = elevation
            };

            if (isConvex)
                row.ConvexK = K;
            else
                row.ConcaveK = K;

            return row;
        }
        /// <summary>
        /// Vertex without a curve: curve length and both K values are 0, so they print as 0.000
        /// rather than blank.
        /// </summary>
        public static SlopeElementRow VertexRow(int vIndex, double distance, double elevation)
        {
            return new SlopeElementRow()
            {
                VertexName = $"V-{vIndex}",
                DistanceTotal = distance,
                CurveLength = 0,
                Elevation = elevation,
                ConcaveK = 0,
                ConvexK = 0
            };
        }

        /// <summary>
        /// Cell order: vertex name, curve point label, total distance spanning two columns, curve
        /// length, convex K, concave K, grade, grade length, elevation.
        /// </summary>
        public string ToHTMLFormat()
        {
            string content = string.Empty;
            string html = string.Empty;

            string className = "tg-baqh-none-center";
            content += content.AddTableData(VertexName, className);
            content += content.AddTableData(C, className);
            content += content.AddTableData(DistanceTotal.FormatDouble(), className, 2);
            content += content.AddTableData(CurveLength.FormatDouble(), className);
            content += content.AddTableData(ConvexK.FormatDouble(), className);
            content += content.AddTableData(ConcaveK.FormatDouble(), className);
            content += content.AddTableData(SlopePercent.FormatDouble(), className);
            content += content.AddTableData(SlopeLength.FormatDouble(), className);
            content += content.AddTableData(Elevation.FormatDouble(), className);

            return html.AddTableRow(content);
        }

        /// <summary>
        /// Short label with the total distance to two decimals.
        /// </summary>
        public override string ToString()
        {
            return $"{VertexName}: {DistanceTotal:N2}";
        }
    }

    /// <summary>
    /// Three-row variant in which one object describes a curve start, its vertex and its curve end,
    /// each with its own distance and Dim value.
    /// </summary>
    public class SlopeElementRowOLD : IHTMLReportable
    {
        public string VertexName;
        public string PC;
        public string FC;
        public double DistancePC;
        public double DistanceFC;
        public double DistanceTotal;
        public double CurveLength;
        public double ConvexK;
        public double ConcaveK;
        public double SlopePercent;
        public double SlopeLength;
        public double DimVertex;
        public double DimPC;
        public double DimFC;

        /// <summary>
        /// All numbers start as NaN so that unset values print blank.
        /// </summary>
        public SlopeElementRowOLD()
        {
            VertexName = string.Empty;
            PC = string.Empty;
            FC = string.Empty;
            DistancePC = double.NaN;
            DistanceTotal = double.NaN;
            DistanceFC = double.NaN;
            SlopePercent = double.NaN;
            SlopeLength = double.NaN;
            ConvexK = double.NaN;
            ConcaveK = double.NaN;
            CurveLength = double.NaN;
            DimPC = double.NaN;
            DimVertex = double.NaN;
            DimFC = double.NaN;
        }

        /// <summary>
        /// Emits three rows of nine cells. The PC row holds its label, distance and DimPC. The
        /// vertex row holds the name, total distance, curve length, K values and DimVertex. The FC
        /// row holds its label, distance, grade, grade length and DimFC. Unused cells are empty
        /// strings so the columns stay aligned.
        /// </summary>
        public string ToHTMLFormat()
        {
            string contentPC = string.Empty;
            string contentVertex = string.Empty;
            string contentFC = string.Empty;
            string html = string.Empty;

            string className = "tg-baqh-none-center";

            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(PC, className);
            contentPC += contentPC.AddTableData(DistancePC.FormatDouble(), className, 2);
            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(string.Empty, className);
            contentPC += contentPC.AddTableData(DimPC.FormatDouble(), className);

            contentVertex += contentVertex.AddTableData(VertexName, className);
            contentVertex += contentVertex.AddTableData(string.Empty, className);
            contentVertex += contentVertex.AddTableData(DistanceTotal.FormatDouble(), className, 2);
            contentVertex += contentVertex.AddTableData(CurveLength.FormatDouble(), className);
            contentVertex += contentVertex.AddTableData(ConvexK.FormatDouble(), className);
            contentVertex += contentVertex.AddTableData(ConcaveK.FormatDouble(), className);
            contentVertex += contentVertex.AddTableData(string.Empty, className);
            contentVertex += contentVertex.AddTableData(string.Empty, className);
            contentVertex += contentVertex.AddTableData(DimVertex.FormatDouble(), className);

            contentFC += contentFC.AddTableData(string.Empty, className);
            contentFC += contentFC.AddTableData(FC, className);
            contentFC += contentFC.AddTableData(DistanceFC.FormatDouble(), className, 2);
            contentFC += contentFC.AddTableData(string.Empty, className);
            contentFC += contentFC.AddTableData(string.Empty, className);
            contentFC += contentFC.AddTableData(string.Empty, className);
            contentFC += contentFC.AddTableData(SlopePercent.FormatDouble(), className);
            contentFC += contentFC.AddTableData(SlopeLength.FormatDouble(), className);
            contentFC += contentFC.AddTableData(DimFC.FormatDouble(), className);


            html += html.AddTableRow(contentPC);
            html += html.AddTableRow(contentVertex);
            html += html.AddTableRow(contentFC);
            return html;
        }

        public override string ToString()
        {
            return $"{VertexName}: {DistanceTotal:N2}";
        }
    }

}
