/*
 * Drives the GALIBO command through HostSession and checks three things: what it prints, the graph
 * window it shows, and the parameter and calculator classes behind it. Galibo feeds seven answers
 * per run, Parameter reads one P value of a named subassembly back from the printed lines, and
 * Pixels counts one colour in the captured picture. The calculator tests build a fresh iberian
 * shape with Iberian, run Get_B and then Get_H on it, and read the coordinate rows those calls
 * fill.
 */
using C3D_GALIBO_FENROVEL;
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Models;
using C3D_GALIBO_FENROVEL.Gauge.Parameters;
using C3D_GALIBO_FENROVEL.Test;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class GaugeTests
    {
        /// <summary>
        /// HostSession.Run hands this assembly to the host, so its commands, GALIBO among them, can
        /// be typed as input lines.
        /// </summary>
        static readonly System.Reflection.Assembly Plugin = typeof(Commands).Assembly;

        /// <summary>
        /// Runs GALIBO in one drawing once for each set of seven answers; each window is drawn to a
        /// bitmap (the last one is returned), then closed.
        /// </summary>
        static (string output, Bitmap picture) Galibo(params string[] answers)
        {
            // Each window overwrites this, so after several runs it holds the last window's
            // picture.
            Bitmap picture = null;
            // The handler has to be registered before Run starts, because it fires from the idle
            // loop while the window is up. times is one per seven answers, so 14 answers handle
            // two windows and then the handler detaches.
            HostSession.OnDialog<Form>(f =>
            {
                picture = new Bitmap(f.ClientSize.Width, f.ClientSize.Height);
                f.DrawToBitmap(picture, new Rectangle(Point.Empty, f.ClientSize));
                // Closing the form ends the window so the command can go on and print its results.
                f.Close();
            }, new List<string>(), answers.Length / 7);
            // Answers 0, 7, 14 and so on each start a new command: 14 answers become GALIBO a0 to
            // a6, then GALIBO a7 to a13, which is 16 input lines.
            var lines = answers.Select((a, i) => i % 7 == 0 ? new[] { "GALIBO", a } : new[] { a }).SelectMany(l => l);
            return (HostSession.Run(Plugin, null, lines.ToArray()), picture);
        }

        /// <summary>
        /// Takes the first line naming the subassembly in quotes and reads its P{index}= word. The
        /// '=' keeps P1 from matching P10, and the invariant culture reads a dot as the decimal
        /// mark. With several runs in one output this finds the first run's line, so the two-run
        /// test splits the output first.
        /// </summary>
        static double Parameter(string output, string name, int index) =>
            double.Parse(output.Split('\n').First(l => l.Contains($"\"{name}\"")).Split(' ').First(w => w.StartsWith($"P{index}=")).Substring($"P{index}=".Length), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Counts exact ARGB matches only, so blended or anti-aliased pixels near a colour are not
        /// counted.
        /// </summary>
        static int Pixels(Bitmap b, Color c) => Enumerable.Range(0, b.Width).Sum(x => Enumerable.Range(0, b.Height).Count(y => b.GetPixel(x, y).ToArgb() == c.ToArgb()));

        [Fact]
        public void GaliboSetsTheSubassembliesFromRadiusAndSpeedAndDrawsTheGraph()
        {
            // Indices 0 to 8 are the left points and 9 to 17 the right ones; the straight-track
            // test compares them pairwise.
            var (iberian, picture) = Galibo("0", "1", "0", "0", "300", "0.10", "120");
            Assert.Contains("SUBASSEMBLY layer=0 \"Galibo\"", iberian);
            Assert.Contains("SUBASSEMBLY layer=0 \"Electrico\"", iberian);
            Assert.True(Pixels(picture, Color.Black) > 300);   // axes and reference contour
            Assert.True(Pixels(picture, Color.Red) > 50);      // envelope
            Assert.True(Pixels(picture, Color.Blue) > 20);

            // Outermost point of the envelope, left (inside) at the widest point: half-width 1.72
            // plus overthrow, lean and margins.
            double x = Parameter(iberian, "Galibo", 4);
            Assert.InRange(x, 1.80, 2.10);

            var (tighter, _) = Galibo("0", "1", "0", "0", "150", "0.10", "120");
            var (faster, _) = Galibo("0", "1", "0", "0", "300", "0.10", "200");
            Assert.True(Parameter(tighter, "Galibo", 4) > x);
            // 9 + 4 is point 4 of the right side. Speed is expected to widen the right side, while
            // the tighter radius is checked on the left.
            Assert.True(Parameter(faster, "Galibo", 9 + 4) > Parameter(iberian, "Galibo", 9 + 4));

            // This run differs in its first two answers and expects point 4 between 1.30 and 1.70,
            // below the iberian range of 1.80 to 2.10.
            var (metric, _) = Galibo("1", "0", "0", "0", "100", "0.05", "60");
            Assert.InRange(Parameter(metric, "Galibo", 4), 1.30, 1.70);
        }

        [Fact]
        public void GaliboRunTwiceInOneDrawingChangesTheSubassembliesItAdded()
        {
            // Fourteen answers make two GALIBO runs in one drawing. The first has 0, 0 and 80
            // where the second has 300, 0.1 and 100.
            var (output, _) = Galibo("0", "0", "0", "0", "0", "0", "80", "0", "0", "0", "0", "300", "0.1", "100");
            // Splitting on the echoed command gives the text before the first run, then one piece
            // per run.
            var runs = output.Split(new[] { "Command: GALIBO" }, System.StringSplitOptions.None);
            // Keeps the lines that start with the marker and cuts each one before P0=, leaving the
            // text that names the subassembly without its values.
            string[] Printed(string run, string mark) => run.Split('\n').Where(l => l.StartsWith(mark)).Select(l => l.Split(new[] { "P0=" }, System.StringSplitOptions.None)[0]).ToArray();
            // The second run reports as changed ('~') exactly the subassemblies the first run
            // added ('+'), in the same order, so a rerun edits them instead of adding more.
            Assert.Equal(Printed(runs[1], "+ "), Printed(runs[2], "~ ").Select(l => "+" + l.Substring(1)));
            Assert.Equal(new[] { "Galibo", "Electrico" }, Printed(runs[1], "+ ").Select(l => l.Split('"')[1]));
            Assert.Empty(Printed(runs[2], "+ "));

            // Straight track: left and right alike, none inside the reference profile (GEB 3-04).
            var reference = Commands.ReferenceShape("iberian", 0);
            // Nine points per side: left point i pairs with right point 9 + i.
            for (int i = 0; i < 9; i++)
            {
                Assert.Equal(Parameter(runs[1], "Galibo", i), Parameter(runs[1], "Galibo", 9 + i));
                // Row 0 holds the reference contour, and each printed point must lie on it or
                // outside it.
                Assert.True(Parameter(runs[1], "Galibo", i) >= reference.LeftCoordinates[0, i]);
            }
            Assert.True(Parameter(runs[2], "Galibo", 4) > Parameter(runs[1], "Galibo", 4));
        }

        [Fact]
        public void OverthrowIsLeastOnStraightTrackAndGrowsAsTheCurveTightens()
        {
            // For each parameter set and shape type, play is what both overthrows come to on
            // straight track (infinite radius), checked to nine decimals at three heights.
            foreach (var (p, type, play) in new (IParameters, int, double)[] { (new IbericParameters(), 0, 0.015), (new IbericParameters(), 1, 0.015), (new MetricParameters(), 0, 0.015) })
            {
                foreach (var h in new[] { 1.0, 3.5, 4.5 })
                {
                    Assert.Equal(play, p.Get_Si(type, h, double.PositiveInfinity), 9);
                    Assert.Equal(play, p.Get_Sa(type, h, double.PositiveInfinity), 9);
                    Assert.True(p.Get_Si(type, h, 150) > p.Get_Si(type, h, 400));
                    Assert.True(p.Get_Sa(type, h, 150) > p.Get_Sa(type, h, 400));
                }
            }
            // GEB 3-04 and 3-05: from 3.32 m the profile narrows from 0.4 to 0.3 and K rises to 1, with no step.
            var iberic = new IbericParameters();
            // Walks from 3.3 to 4.5 m in 0.01 steps; h accumulates rounding, so the end point is
            // approximate. At each step S0 may only fall, by at most 0.003, and K may only rise,
            // by at most 0.03, which catches a jump at 3.32.
            for (int type = 0; type < 2; type++)
                for (double h = 3.3; h < 4.5; h += 0.01)
                {
                    Assert.InRange(iberic.Get_S0(type, h) - iberic.Get_S0(type, h + 0.01), 0, 0.003);
                    Assert.InRange(iberic.Get_K(type, h + 0.01) - iberic.Get_K(type, h), 0, 0.03);
                }
        }

        [Fact]
        public void GaliboCancelledSetsNothing()
        {
            // '*' is the answer these tests give to cancel a prompt. Cancelling at the second
            // prompt must leave no SUBASSEMBLY line.
            var output = HostSession.Run(Plugin, null, "GALIBO", "0", "*");
            Assert.DoesNotContain("SUBASSEMBLY", output);
        }

        /// <summary>
        /// Returns a new shape on every call, because Get_B and Get_H write into its coordinate
        /// rows. Shape type 2 goes both to ReferenceShape and to the options.
        /// </summary>
        static (GaugeShape shape, GaugeOptions options, GaugeCalculator calculator) Iberian(double radius, double cant, double velocity)
        {
            var shape = Commands.ReferenceShape("iberian", 2);
            var options = new GaugeOptions { GaugeShapeType = 2, Radius = radius, Cant = cant, Velocity = velocity };
            return (shape, options, new GaugeCalculator(new IbericParameters(), new DACalculator()));
        }

        [Fact]
        public void TestPrintersPrintTheirTables()
        {
            var (shape, options, calculator) = Iberian(300, 0.1, 120);
            var output = new StringWriter();
            // Console output is captured here and restored in finally, so a printer that throws
            // cannot leave later tests writing into this StringWriter. Test parallelisation is
            // disabled, so no other test prints into it meanwhile.
            var stdout = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                var test = new TestCalculator(options, shape, calculator);
                test.Get_B();
                test.Get_H();
                var da = new TestDACalculator(options, shape, calculator, new DACalculator());
                da.Test_J();
                da.Test_V();
            }
            finally { System.Console.SetOut(stdout); }
            var lines = output.ToString().Split('\n');
            // 2 × 9 is two lines for each of the nine points.
            Assert.Equal(2 * 9, lines.Count(l => l.StartsWith("Hcr= ") && l.Contains("b1=")));
            Assert.Equal(2 * 9, lines.Count(l => l.StartsWith("Hcr= ") && l.Contains("h1=")));
            Assert.Equal(9, lines.Count(l => l.Contains("J3*=")));
            Assert.Equal(9, lines.Count(l => l.Contains("Va2*=")));
        }

        [Fact]
        public void OverthrowLeanAndMarginsWidenTheRightSides()
        {
            // Balanced cant: no lean either side; the inside takes Si, the outside Sa.
            var (shape, o, calc) = Iberian(300, 0.0, 0);
            // After Get_B alone, the expected sums treat point 4 as half-width 1.72 at height
            // 3.32, with radius 300 passed to both Si and Sa.
            calc.Get_B(shape, o);
            var p = new IbericParameters();
            Assert.Equal(1.72 + p.Get_Si(2, 3.32, 300), shape.LeftCoordinates[2, 4], 9);
            Assert.Equal(1.72 + p.Get_Sa(2, 3.32, 300), shape.RightCoordinates[2, 4], 9);

            // Cant deficiency beyond I0 leans the outside out above the roll centre only.
            var (fast, fo, fcalc) = Iberian(300, 0.0, 120);
            fcalc.Get_B(fast, fo);
            Assert.Equal(shape.LeftCoordinates[2, 4], fast.LeftCoordinates[2, 4], 9);
            Assert.True(fast.RightCoordinates[2, 4] > shape.RightCoordinates[2, 4]);
            // Point 0 is taken at height 0.08, below the roll centre, so the expected value is
            // 1.25 plus overthrow with no lean.
            Assert.Equal(1.25 + p.Get_Sa(2, 0.08, 300), fast.RightCoordinates[2, 0], 9);
            // Too much cant for the speed leans the inside in.
            var (slow, so, scalc) = Iberian(300, 0.16, 0);
            scalc.Get_B(slow, so);
            Assert.True(slow.LeftCoordinates[2, 4] > shape.LeftCoordinates[2, 4]);

            // Margins: J3 ≥ J4 and J3*, so contour 2 is the widest; heights move up above the
            // roll centre and down below it.
            calc.Get_H(shape, o);
            for (int n = 0; n < shape.NumPoints; n++)
            {
                Assert.True(shape.LeftCoordinates[4, n] >= shape.LeftCoordinates[6, n] && shape.LeftCoordinates[4, n] >= shape.LeftCoordinates[8, n]);
                // Envelope takes the widest x at each point, so with contour 2 the widest it must
                // equal row 4.
                Assert.Equal(shape.LeftCoordinates[4, n], Commands.Envelope(shape.LeftCoordinates, shape.NumPoints)[n].X);
            }
            Assert.True(shape.LeftCoordinates[5, 0] < 0.08);
            Assert.True(shape.LeftCoordinates[5, 8] > 5.0);
        }

        [Fact]
        public void RandomMarginsAreRootSumsOfSquaresScaledByC()
        {
            var da = new DACalculator();
            // The only nonzero inputs are 3, 4 and a last factor of 1.2. The expected results are
            // 5 = √(3²+4²), 6 = 5·1.2, 4.8 = 4·1.2, 3.6 = 3·1.2 and 0.
            var j = da.Get_J(new[] { 3.0, 0, 0, 0, 0, 4.0, 1.2 });
            Assert.Equal(new[] { 5.0, 6.0, 4.8, 3.6, 0 }, j.Select(v => System.Math.Round(v, 9)));
            // With a last factor of 1 nothing is scaled, so the values 5 = √(3²+4²), 4 and 3
            // appear as they are.
            var v2 = da.Get_V(new[] { 0.0, 3.0, 0, 0, 0, 4.0, 1.0 });
            Assert.Equal(new[] { 5.0, 5.0, 4.0, 5.0, 4.0, 3.0, 0, 3.0, 0 }, v2.Select(x => System.Math.Round(x, 9)));
        }
    }
}
