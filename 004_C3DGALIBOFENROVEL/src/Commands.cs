/*
 * Runs the GALIBO command: it reads seven numeric answers at the command line, loads a reference
 * gauge profile from a text file, and lets GaugeCalculator fill the computed contours of both
 * sides. Get_B and Get_H must both run before Envelope, which reads rows 2 to 9 of each side that
 * those two write. The contours are shown in a modal window, and the shape goes to two mappers
 * only after the window closes.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;
using C3D_GALIBO_FENROVEL.Gauge.Models;
using C3D_GALIBO_FENROVEL.Gauge.Parameters;
using C3D_GALIBO_FENROVEL.Gauge.Utils;
using C3D_GALIBO_FENROVEL.Graphs;
using System.Globalization;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace C3D_GALIBO_FENROVEL
{
    public class Commands
    {
        /// <summary>
        /// Their order fixes the indices read from answers below: 0 is the track width, 4 the
        /// signed radius and 6 the speed.
        /// </summary>
        static readonly string[] Prompts = {
            "Ancho de vía (0 ibérico, 1 métrico)",
            "Tipo de gálibo (ibérico: 0 GEB 3-04, 1 GEB 3-05, 2 GEC 3-06; métrico: 0)",
            "Tipo de vía (0 general, 1 garaje)",
            "Estado de vía (0 CLC, 1 PLC)",
            "Radio en m (0 recta, negativo curva a la derecha)",
            "Peralte en m",
            "Velocidad en km/h" };

        /// <summary>
        /// Asks for the options, computes the gauge for the chosen reference profile, shows it, then
        /// maps the envelope and the shape onto their subassemblies.
        /// </summary>
        [CommandMethod("GALIBO")]
        public void Gauge()
        {
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            var answers = new List<double>();
            foreach (var prompt in Prompts)
            {
                var result = ed.GetString("\n" + prompt + ": ");
                // Any status but OK at any prompt ends the command before anything is computed.
                if (result.Status != PromptStatus.OK)
                    return;
                answers.Add(Validator.ValidateString(result.StringResult));
            }

            // Only exactly 1 selects the metric system; any other number, such as 2 or 0.5, means
            // Iberian.
            bool metric = answers[0] == 1;
            // Gauge, track type and state are truncated to int. The radius loses its sign here,
            // and the calculator treats 0 as an infinite radius; answers[4] keeps the sign for the
            // later swap.
            var options = new GaugeOptions { GaugeShapeType = (int)answers[1], TrackType = (int)answers[2], TrackState = (int)answers[3], Radius = Math.Abs(answers[4]), Cant = answers[5], Velocity = answers[6] };
            IParameters parameters = metric ? new MetricParameters() : new IbericParameters();
            var shape = ReferenceShape(metric ? "metric" : "iberian", options.GaugeShapeType);

            var calculator = new GaugeCalculator(parameters, new DACalculator());
            calculator.Get_B(shape, options);
            calculator.Get_H(shape, options);
            // The calculation puts the inside of the curve on the left.
            if (answers[4] < 0)
                GaugeUtils.Swap(shape);

            var left = Envelope(shape.LeftCoordinates, shape.NumPoints);
            var right = Envelope(shape.RightCoordinates, shape.NumPoints);
            using Form window = GraphWindow(shape, left, right);
            // ShowModalDialog blocks until the window closes.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(window);

            // SubAssemblyId is set before each Map call, so each mapper sees its own subassembly:
            // first the one from GetGauge, then the one from GetElecGauge.
            shape.SubAssemblyId = GaugeSelector.GetGauge();
            GaugeMapper.Map(shape, left, right);
            shape.SubAssemblyId = GaugeSelector.GetElecGauge();
            ElecGaugeMapper.Map(shape);
        }

        /// <summary>
        /// The reference profile of that system and type, from ReferenceProfiles.txt beside the assembly.
        /// </summary>
        public static GaugeShape ReferenceShape(string system, int type)
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Commands).Assembly.Location), "ReferenceProfiles.txt");
            // Keeps the lines that start with the system word and a space, and splits each one on
            // single spaces. Cells 2 and 3 are read as comma-separated numbers with a dot decimal.
            // The type counts among these kept lines in file order, so a missing type makes
            // widths[type] throw.
            var rows = File.ReadAllLines(file).Where(l => l.StartsWith(system + " ")).Select(l => l.Split(' ')).ToArray();
            double[] Numbers(string cells) => cells.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();
            var widths = rows.Select(r => Numbers(r[2])).ToArray();
            var heights = rows.Select(r => Numbers(r[3])).ToArray();

            // The point count comes from that type's width list alone.
            var shape = new GaugeShape(widths[type].Length);
            GaugeShapeFillCoordinates.Fill(shape, type, widths, heights);
            return shape;
        }

        /// <summary>
        /// Per point, the widest of the four computed contours and the one that moves farthest from
        /// the reference height.
        /// </summary>
        public static List<gPoint> Envelope(double[,] side, int numPoints) =>
            Enumerable.Range(0, numPoints).Select(i => new gPoint(
                new[] { 2, 4, 6, 8 }.Max(c => side[c, i]),
                new[] { 3, 5, 7, 9 }.Select(c => side[c, i]).OrderBy(y => Math.Abs(y - side[1, i])).Last())).ToList();

        /// <summary>
        /// Builds a fixed 350 by 350 white dialog. Its Paint handler draws the axes, the contours
        /// at indices 0, 2, 4, 6 and 8 in separate colours, and the envelopes in red.
        /// </summary>
        static Form GraphWindow(GaugeShape shape, List<gPoint> left, List<gPoint> right)
        {
            var form = new Form { Text = "Gálibo", ClientSize = new Size(350, 350), FormBorderStyle = FormBorderStyle.FixedDialog, BackColor = Color.White };
            form.Paint += (s, e) =>
            {
                GraphUtils.Axes(e.Graphics);
                GraphUtils.DrawContorno(e.Graphics, shape, 0, Color.Black);
                GraphUtils.DrawContorno(e.Graphics, shape, 2, Color.Blue);
                GraphUtils.DrawContorno(e.Graphics, shape, 4, Color.Green);
                GraphUtils.DrawContorno(e.Graphics, shape, 6, Color.Orange);
                GraphUtils.DrawContorno(e.Graphics, shape, 8, Color.Purple);
                GraphUtils.DrawEnvolvente(e.Graphics, left, right, Color.Red);
            };
            return form;
        }
    }
}
