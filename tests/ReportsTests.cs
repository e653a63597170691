/*
 * Checks the report side of the plugin against the stub drawing example002.txt. Row builders in
 * CivilUtils are called directly on named alignments, profiles and sample line groups, and their
 * numbers are compared with values worked out by hand. The same rows then go through
 * CLReportBuilder to an HTML file. Build wires a builder to fixed headers and a row function, then
 * saves, reads and deletes the file and checks the header cells shared by every report. The last
 * tests cover the DEV_PRINT_REPORT command, the JSON property dump, the cross-section parsers and
 * the tangent extractor.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.DatabaseServices;
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using Nameless.TelriTec.Reports.Core.Model;
using Nameless.TelriTec.Reports.Core.Runtime;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class ReportsTests
    {
        /// <summary>
        /// HostSession.Run hands this assembly to the host so its commands can be typed as input
        /// lines.
        /// </summary>
        static readonly System.Reflection.Assembly Plugin = typeof(CommandUtils).Assembly;

        static T Open<T>(string name) where T : Autodesk.Aec.DatabaseServices.Entity
        {
            // Opens the stub drawing afresh on every call and returns the first entity of type T
            // with the given name. First throws if none matches, which fails the test.
            var doc = Application.DocumentManager.Open(Path.Combine(HostSession.Stubs, "example002.txt"));
            return doc.Database.Entities.OfType<T>().First(e => e.Name == name);
        }

        static string Build<T>(System.Type controller, object data, System.Func<object, System.Collections.Generic.IEnumerable<T>> rows) where T : IHTMLReportable
        {
            // The builder gets the controller type, a header factory with fixed values and a row
            // function. The row functions in these tests cast their argument to the data later
            // handed to CreateReport.
            var builder = new CLReportBuilder<T>(controller)
            {
                CreateHeaders = () => new CLReportHeaders { ReportType = "REPORTE", Month = "Marzo", Year = 2026, Road = "Ruta 5", Sector = "Norte", Dm = "10", ADm = "20" },
                GetReportData = rows
            };
            builder.CreateReport(data);
            // Save returns success along with the file's name and full path, and the two must
            // agree.
            Assert.True(builder.Save(out string fileName, out string path));
            Assert.Equal(Path.GetFileName(path), fileName);
            var html = File.ReadAllText(path);
            // The file is deleted before any content assertion, so a failed check leaves no report
            // file behind.
            File.Delete(path);
            Assert.Contains("<h2>REPORTE</h2>", html);
            Assert.Contains("<td>Ruta 5</td>", html);
            // Month and year sit in one table row, so this expected text also checks their order.
            Assert.Contains("<td>Marzo</td><th>Año</th><td>2026</td>", html);
            return html;
        }

        [Fact]
        public void RectasCurvasReportHasARowPerVertex()
        {
            var alignment = Open<Alignment>("EJE-1");
            var rows = CivilUtils.GetRectaCurvaRows(alignment);
            Assert.Equal(new[] { "INICIO", "V1", "V2", "FIN" }, rows.Select(r => r.VertexName));
            // 45° left with clothoids of 40 on R 150, then 45° right on R 120: interior angle 150 g.
            Assert.Equal(150, rows[1].Angle, 6);
            Assert.Equal(150, rows[2].Angle, 6);
            Assert.Equal(300, rows[1].Distance, 6);
            // A clothoid parameter is √(R·L): here √(150·40) ≈ 77.46.
            Assert.Equal(System.Math.Sqrt(150 * 40), rows[1].Clot, 6);
            // V2 has no clothoid, and its row marks that with NaN rather than 0.
            Assert.True(double.IsNaN(rows[2].Clot));
            // The tangent length is R·tan(Δ/2) and the arc length is R·Δ, with Δ = 45° = π/4. That
            // gives 120·tan(π/8) ≈ 49.71 and 120·π/4 ≈ 94.25.
            Assert.Equal(120 * System.Math.Tan(System.Math.PI / 8), rows[2].Tangent, 6);
            Assert.Equal(120 * System.Math.PI / 4, rows[2].Desarrollo, 6);
            // The FIN row's running total equals the alignment's end station.
            Assert.Equal(alignment.EndingStation, rows[3].DistanceTotal, 6);

            var html = Build(typeof(RectasCurvasController), alignment, d => CivilUtils.GetRectaCurvaRows(d as Alignment));
            // Every number cell is written with three decimals.
            Assert.Contains("<td class=\"tg-baqh-none-center\">V2</td><td class=\"tg-baqh-none-center\">150.000</td><td class=\"tg-baqh-none-center\">282.843</td><td class=\"tg-baqh-none-center\">120.000</td>", html);
        }

        [Fact]
        public void SlopeElementsReportListsGradesCurvesAndVertices()
        {
            var profile = Open<Profile>("RASANTE-1");
            var rows = CivilUtils.GetSlopeElementRows(profile);
            // Grade rows and curve rows carry an empty vertex name; the C column marks curve
            // starts PCn and curve ends FCn.
            Assert.Equal(new[] { "INICIO", "", "", "V-1", "", "", "", "V-2", "", "", "FIN" }, rows.Select(r => r.VertexName));
            Assert.Equal(new[] { "", "", "PC1", "", "FC1", "", "PC2", "", "FC2", "", "" }, rows.Select(r => r.C));
            // Row 1 is the first grade: +2 % over 210.
            Assert.Equal(2, rows[1].SlopePercent, 6);
            Assert.Equal(210, rows[1].SlopeLength, 6);
            // Crest at V-1: grades +2 % to -1.6 %, 80 long: K = 80 / 3.6.
            Assert.Equal(80 / 3.6, rows[3].ConvexK, 6);
            Assert.True(double.IsNaN(rows[3].ConcaveK));
            // The sag at V-2 follows the same rule: K = 100 / 3.1 ≈ 32.26.
            Assert.Equal(100 / 3.1, rows[7].ConcaveK, 6);
            Assert.Equal(104, rows[10].Elevation, 6);

            var html = Build(typeof(SlopeElementsController), profile, d => CivilUtils.GetSlopeElementRows(d as Profile));
            Assert.Contains("<td class=\"tg-baqh-none-center\">FC1</td><td class=\"tg-baqh-none-center\" colspan=\"2\">290.000</td>", html);
            Assert.Equal("<table>" + rows[3].ToHTMLFormat(), "<table>".AddSlopeElementRow(rows[3]));
        }

        [Fact]
        public void EarthCubicationReportAddsVolumesByAverageEndAreas()
        {
            var group = Open<SampleLineGroup>("SLG-1");
            // The alignment is taken from the group's ParentAlignmentId, so the rows and the group
            // share one alignment.
            var alignment = (Alignment)group.ParentAlignmentId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
            var item = new EntityNameItem { Entity = group, Name = group.Name };
            var rows = CivilUtils.GetEarthCubicationRows(item, alignment, "Volumenes");
            // There is one row every 20 m. By average end areas, (A1 + A2)/2 · 20, each partial is
            // 10 times the sum of the two neighbouring areas, and the first partial is 0.
            Assert.Equal(new double[] { 0, 20, 40, 60, 80 }, rows.Select(r => r.DistAcum));
            Assert.Equal(new double[] { 0, 52, 112, 85, 25 }, rows.Select(r => System.Math.Round(r.Cut.VolumeParcial, 6)));
            // 274 = 52 + 112 + 85 + 25.
            Assert.Equal(274, rows[4].Cut.VolumeTotal, 6);
            // The fill total adds the partials 10, 15, 35 and 75, giving 135.
            Assert.Equal(10 + 15 + 35 + 75, rows[4].Fill.VolumeTotal, 6);
            // A different list name, here Otra, gives zero cut surface on every row.
            Assert.All(CivilUtils.GetEarthCubicationRows(item, alignment, "Otra"), r => Assert.Equal(0, r.Cut.Surface));

            // CreateReport takes a single object, so the group item, alignment and list name
            // travel as an array that the row function unpacks.
            var html = Build(typeof(EarthCubicationController), new object[] { item, alignment, "Volumenes" },
                d => CivilUtils.GetEarthCubicationRows((d as object[])[0] as EntityNameItem, (d as object[])[1] as Alignment, (d as object[])[2] as string));
            Assert.Contains("<td class=\"tg-baqh-none-center\">80.000</td><td class=\"tg-baqh-none-center\" colspan=\"2\">20.000</td><td class=\"tg-baqh-none-center\">0.000</td><td class=\"tg-baqh-none-center\">25.000</td><td class=\"tg-baqh-none-center\">274.000</td>", html);
        }

        [Fact]
        public void EarthCubicationChoicesComeFromEachGroupAndOnlyForGroupsThatHaveThem()
        {
            var withLists = Open<SampleLineGroup>("SLG-1");
            // SLG-2 is found among the sample line groups of the drawing's first alignment.
            var without = withLists.Database.Entities.OfType<Alignment>().First().GetSampleLineGroupIds().Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                .Select(id => (SampleLineGroup)id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).First(g => g.Name == "SLG-2");
            // Both results are dictionaries keyed by the group's ObjectId, holding material list
            // names and mass haul views.
            var (materials, massHauls) = CommandUtils.SampleLineGroupChoices(new[] { withLists, without }.Select(g => new EntityNameItem { Entity = g, Name = g.Name }));
            Assert.Equal(new[] { "Volumenes" }, materials[withLists.Id]);
            Assert.Equal(new[] { "DM-1" }, massHauls[withLists.Id].Select(v => v.Name));
            // A group with neither gets no key at all, rather than an empty entry.
            Assert.False(materials.ContainsKey(without.Id));
            Assert.False(massHauls.ContainsKey(without.Id));
        }

        [Fact]
        public void DevPrintReportPrintsTheReportFolder()
        {
            var output = HostSession.Run(Plugin, "example002.txt", "DEV_PRINT_REPORT");
            Assert.Contains(new HtmlReport("RectasCurvasView.html").ReportFolder, output);
        }

        [Fact]
        public void GetPropertiesTurnsAnAlignmentIntoJsonToDepthThree()
        {
            // Nested objects such as Entities, Database and its TransactionManager come out as
            // JSON objects that can be indexed further.
            var json = CommandUtils.GetProperties(null, Open<Alignment>("EJE-1"));
            Assert.Equal("EJE-1", (string)json["Name"]);
            Assert.Equal(0, (double)json["StartingStation"]);
            Assert.Equal(7, (int)json["Entities"]["Count"]);
            Assert.NotNull(json["Database"]["TransactionManager"]);
            // Passes when TopTransaction is missing, since the null is replaced by an empty
            // object, or when it is an object with no properties.
            Assert.False(((Newtonsoft.Json.Linq.JObject)json["Database"]["TransactionManager"]["TopTransaction"] ?? new Newtonsoft.Json.Linq.JObject()).HasValues);
        }

        [Fact]
        public void CrossSectionFilesReadAsStationsAndOffsets()
        {
            var vf = new VFParser(Path.Combine(HostSession.Stubs, "example.vf")).Rows().ToList();
            var csv = new CSVVFParser(Path.Combine(HostSession.Stubs, "example.csv")).Rows().ToList();
            // The VF and CSV forms of the same sections must give equal tuples, row for row.
            Assert.Equal(vf, csv);
            Assert.Equal(6, vf.Count);
            // Each row is two flags and two numbers. The first row sets the first flag, the third
            // row sets the second, and the sixth row sets neither.
            Assert.Equal((true, false, 1000.0, 250.30), vf[0]);
            Assert.Equal((false, true, 10.0, -1.10), vf[2]);
            Assert.Equal((false, false, 7.5, 0.40), vf[5]);
            // A station that rounds up to a whole kilometre carries to it.
            Assert.Equal("2+000.000", 1999.9996.FormatStation());
        }

        /// <summary>
        /// Fixed values for the extractor to read. The length 50 matches EndingStation minus
        /// StartingStation.
        /// </summary>
        class Tangent : Autodesk.AECC.Interop.Land.AeccAlignmentTangent
        {
            public double StartingStation => 10;
            public double EndingStation => 60;
            public double Length => 50;
            public double Direction => 0.5;
            public object StartPoint => new[] { 1.0, 2.0 };
            public object EndPoint => new[] { 3.0, 4.0 };
        }

        [Fact]
        public void AlignmentExtractorReadsTheTangent()
        {
            // The extractor returns values keyed by AlignmentCriteria, and EndPoint comes back as
            // the same two coordinates.
            var data = new AlignmentExtractor().ExtractFromAeccTangent(new Tangent());
            Assert.Equal(10.0, data[AlignmentCriteria.StartStation]);
            Assert.Equal(60.0, data[AlignmentCriteria.EndStation]);
            Assert.Equal(50.0, data[AlignmentCriteria.Length]);
            Assert.Equal(new[] { 3.0, 4.0 }, data[AlignmentCriteria.EndPoint]);
        }
    }
}
