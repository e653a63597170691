using C3D_GALIBO_FENROVEL;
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
        static readonly System.Reflection.Assembly Plugin = typeof(Commands).Assembly;

        /// <summary>Runs GALIBO with the answers; the window is drawn to a bitmap, then closed.</summary>
        static (string output, Bitmap picture) Galibo(params string[] answers)
        {
            Bitmap picture = null;
            HostSession.OnDialog<Form>(f =>
            {
                picture = new Bitmap(f.ClientSize.Width, f.ClientSize.Height);
                f.DrawToBitmap(picture, new Rectangle(Point.Empty, f.ClientSize));
                f.Close();
            }, new List<string>());
            return (HostSession.Run(Plugin, null, new[] { "GALIBO" }.Concat(answers).ToArray()), picture);
        }

        static double Parameter(string output, string name, int index) =>
            double.Parse(output.Split('\n').First(l => l.Contains($"\"{name}\"")).Split(' ').First(w => w.StartsWith($"P{index}=")).Substring($"P{index}=".Length), System.Globalization.CultureInfo.InvariantCulture);

        static int Pixels(Bitmap b, Color c) => Enumerable.Range(0, b.Width).Sum(x => Enumerable.Range(0, b.Height).Count(y => b.GetPixel(x, y).ToArgb() == c.ToArgb()));

        [Fact]
        public void GaliboSetsTheSubassembliesFromRadiusAndSpeedAndDrawsTheGraph()
        {
            var (iberian, picture) = Galibo("0", "1", "0", "0", "300", "0.10", "120");
            Assert.Contains("SUBASSEMBLY layer=0 \"Contorno_9\"", iberian);
            Assert.Contains("SUBASSEMBLY layer=0 \"Contorno_0\"", iberian);
            Assert.True(Pixels(picture, Color.Black) > 300);   // axes and reference contour
            Assert.True(Pixels(picture, Color.Red) > 50);      // envelope
            Assert.True(Pixels(picture, Color.Blue) > 20);

            // Outermost point of the envelope, left (inside) at the widest point: half-width 1.72
            // plus overthrow, lean and margins.
            double x = Parameter(iberian, "Contorno_9", 4);
            Assert.InRange(x, 1.80, 2.10);

            var (tighter, _) = Galibo("0", "1", "0", "0", "150", "0.10", "120");
            var (faster, _) = Galibo("0", "1", "0", "0", "300", "0.10", "200");
            Assert.True(Parameter(tighter, "Contorno_9", 4) > x);
            Assert.True(Parameter(faster, "Contorno_9", 9 + 4) > Parameter(iberian, "Contorno_9", 9 + 4));

            var (metric, _) = Galibo("1", "0", "0", "0", "100", "0.05", "60");
            Assert.InRange(Parameter(metric, "Contorno_9", 4), 1.30, 1.70);
        }

        [Fact]
        public void GaliboCancelledSetsNothing()
        {
            var output = HostSession.Run(Plugin, null, "GALIBO", "0", "*");
            Assert.DoesNotContain("SUBASSEMBLY", output);
        }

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
            calc.Get_B(shape, o);
            var p = new IbericParameters();
            Assert.Equal(1.72 + p.Get_Si(2, 3.32, 300), shape.LeftCoordinates[2, 4], 9);
            Assert.Equal(1.72 + p.Get_Sa(2, 3.32, 300), shape.RightCoordinates[2, 4], 9);

            // Cant deficiency beyond I0 leans the outside out above the roll centre only.
            var (fast, fo, fcalc) = Iberian(300, 0.0, 120);
            fcalc.Get_B(fast, fo);
            Assert.Equal(shape.LeftCoordinates[2, 4], fast.LeftCoordinates[2, 4], 9);
            Assert.True(fast.RightCoordinates[2, 4] > shape.RightCoordinates[2, 4]);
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
                Assert.Equal(shape.LeftCoordinates[4, n], Commands.Envelope(shape.LeftCoordinates, shape.NumPoints)[n].X);
            }
            Assert.True(shape.LeftCoordinates[5, 0] < 0.08);
            Assert.True(shape.LeftCoordinates[5, 8] > 5.0);
        }

        [Fact]
        public void RandomMarginsAreRootSumsOfSquaresScaledByC()
        {
            var da = new DACalculator();
            var j = da.Get_J(new[] { 3.0, 0, 0, 0, 0, 4.0, 1.2 });
            Assert.Equal(new[] { 5.0, 6.0, 4.8, 3.6, 0 }, j.Select(v => System.Math.Round(v, 9)));
            var v2 = da.Get_V(new[] { 0.0, 3.0, 0, 0, 0, 4.0, 1.0 });
            Assert.Equal(new[] { 5.0, 5.0, 4.0, 5.0, 4.0, 3.0, 0, 3.0, 0 }, v2.Select(x => System.Math.Round(x, 9)));
        }
    }
}
