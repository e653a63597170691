/*
 * Runs the civil plugin's CCALIMEX command on example003.txt with a scripted dialog and checks the
 * alignment construction table it prints. It also runs RTUTM and CCMEX from the same assembly in
 * one session.
 */
using Nameless.SelneLor.Civil.Model;
using Nameless.SelneLor.Civil.View;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class SelneLorCivilTests
    {
        static readonly System.Reflection.Assembly Plugin = typeof(Nameless.SelneLor.Civil.Commands).Assembly;

        /// <summary>
        /// Registers the dialog script before Run, which returns only once the session's input is
        /// used up. The script picks the polyline, inserts the table and closes, and the answers
        /// are consumed by those picks in order.
        /// </summary>
        static string CCALIMEX(List<string> messages, params string[] answers)
        {
            HostSession.OnDialog<CC_Aligment_Dialog>(d =>
            {
                d.Press("btn_selPolyline");
                d.Press("btn_InsertarCuadro");
                d.Press("btn_Close");
            }, messages);
            var lines = new List<string> { "CCALIMEX" };
            lines.AddRange(answers);
            return HostSession.Run(Plugin, "example003.txt", lines.ToArray());
        }

        [Fact]
        public void CCALIMEXInsertsTheAlignmentTable()
        {
            var messages = new List<string>();
            // 6 answers the polyline pick, and 500,0 is the insertion point that the TABLE line
            // echoes.
            var output = CCALIMEX(messages, "6", "500,0");
            Assert.Empty(messages);
            Assert.Contains("TABLE layer=0 at 500,0 8x7", output);
            Assert.Contains("  CUADRO DE CONSTRUCCIÓN DEL ALINEAMIENTO |  |  |  |  |  | ", output);
            Assert.Contains("  Tramo |  | Rumbo | Distancia | Vertices | Coordenadas | ", output);
            Assert.Contains("  Est | P.V. |  |  |  | Y | X", output);
            // T = 100·tan(56.31°/2) = 53.52: the arc runs from 1+146.48 to 1+244.76, its chord at half the deflection.
            Assert.Contains("   |  |  |  | PST=1+0.00 | 0.00 | 0.00", output);
            Assert.Contains("  PST=1+0.00 | PC=1+146.48 |  N 90°0'0.00'' E  | 146.48 | PC=1+146.48 | 0.00 | 146.48", output);
            Assert.Contains("  PC=1+146.48 | PT=1+244.76 |  N 61°50'42.00'' E  | 94.37 / Lc = 98.28 / ST = 53.52 | PT=1+244.76 / PI=1+200.00 | 44.53 | 229.69", output);
            Assert.Contains("  PT=1+244.76 | PST=1+371.52 |  N 33°41'24.36'' E  | 126.76 | PST=1+371.52 | 150.00 | 300.00", output);
            Assert.Contains("  LONGITUD: 371.52 m |  |  |  |  |  | ", output);
            // A station that rounds up to a whole kilometre carries to it.
            Assert.Equal("PST=2+0.00", new CC_Aligment_Row(null, 2, false, 1999.999, Autodesk.AutoCAD.Geometry.Point3d.Origin).Data[4]);
        }

        [Fact]
        public void CCALIMEXCancelledAtTheInsertionPointDrawsNothing()
        {
            // '*' at the insertion point cancels, so no entity line starting with '+ [' may
            // appear.
            var output = CCALIMEX(new List<string>(), "6", "*");
            Assert.DoesNotContain("+ [", output);
        }

        [Fact]
        public void RtutmAndCcmexRunFrom001()
        {
            // Sets up the CC_Dialog script shared with SelneLorTests before the session starts;
            // the messages it collects are not checked here.
            SelneLorTests.PlayConstructionTable();
            // Both commands run in one session. The XY answer makes the grid labels read X=, where
            // NE gives E= and N=.
            var output = HostSession.Run(Plugin, "example003.txt", "RTUTM", "0,0", "100,50", "50", "XY", "CCMEX", "7", "1000,1000", "1000,1100", "0,0");
            Assert.Contains("\"X=100.00\"", output);
            Assert.Contains("  1 | 2 |  N 0°0'0.00''    | 100 | 2 | 1,100.00 | 1,000.00", output);
            Assert.Contains("ÁREA: 11,426.99 m2", output);
        }
    }
}
