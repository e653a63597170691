/*
 * Runs the SelneLor plugin's grid command RTUTM_CK and construction table command CCMEX through
 * HostSession, scripting the CC_Dialog where one opens. Tests check printed entity and table
 * lines. The cancel tests check that no '+ [' entity line appears, and the rejection test checks
 * the order of the messages the dialog shows.
 */
using Nameless.SelneLor.Control;
using Nameless.SelneLor.View;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class SelneLorTests
    {
        static readonly System.Reflection.Assembly Plugin = typeof(Nameless.SelneLor.Commands).Assembly;

        [Fact]
        public void GridInModelSpaceDrawsLinesAndLabels()
        {
            // Corners 0,0 and 100,50 with 25 give a grid line at x = 25 spanning y from 0 to 50.
            // NE labels the coordinates as E= and N=.
            var output = HostSession.Run(Plugin, null, "RTUTM_CK", "0,0", "100,50", "25", "NE");
            Assert.Contains("+ [", output);
            Assert.Contains("LINE layer=0 25,0 25,50", output);
            Assert.Contains("\"E=100.00\"", output);
            Assert.Contains("\"N=50.00\"", output);
        }

        /// <summary>At the CCMEX dialog: polyline, EST, PV, insert, close; returns the messages shown.</summary>
        internal static List<string> PlayConstructionTable()
        {
            // Internal so the civil tests can reuse it. It only registers the script, so it must
            // be called before Run, and it handles one dialog.
            var messages = new List<string>();
            HostSession.OnDialog<CC_Dialog>(d =>
            {
                d.Press("btn_selPolyline");
                d.Press("btn_selEstPt");
                d.Press("btn_selPV");
                d.Press("btn_InsertarCuadro");
                d.Press("btn_Close");
            }, messages);
            return messages;
        }

        [Fact]
        public void CCMEXInsertsTheTable()
        {
            var messages = PlayConstructionTable();
            // The answers follow the presses: 6 is the polyline, 1000,1000 the EST vertex,
            // 1100,1000 the PV and 0,0 the table's insertion point.
            var output = HostSession.Run(Plugin, "example001.txt", "CCMEX", "6", "1000,1000", "1100,1000", "0,0");
            Assert.Empty(messages);
            Assert.Contains("TABLE layer=0 at 0,0 9x7", output);
            // Going east from 1000,1000 to 1100,1000 reads N 90° E, 100 long.
            Assert.Contains("  1 | 2 |  N 90°0'0.00'' E  | 100 | 2 | 1,000.00 | 1,100.00", output);
            Assert.Contains("CENTRO DE CURVA / DELTA = 90°0'0'' / RADIO = 70.71", output);
            Assert.Contains("100 / LONG. CURVA = 111.07 / SUB. TAN. = 70.71", output);
            Assert.Contains("  4 | 1 |  S 0°0'0.00''    | 100 | 1 | 1,000.00 | 1,000.00", output);
            Assert.Contains("ÁREA: 11,426.99 m2", output);
            // Vertex numbers are written on layer C-ANOT-CC-VERT with height 50.
            Assert.Contains("DBTEXT layer=C-ANOT-CC-VERT 1000,1100 h=50 \"4\"", output);
            // The quadrant follows the direction itself, not its whole degrees.
            Assert.Equal(" S 89°30'0.00'' W ", (180.5 * System.Math.PI / 180).GetRumbo());
            // Angles run counterclockwise from east. 90.5° lies half a degree past north toward
            // west, and 180.5° half a degree past west toward south, which gives S 89°30' W.
            Assert.Equal(" N 0°30'0.00'' W ", (90.5 * System.Math.PI / 180).GetRumbo());
        }

        [Fact]
        public void GridCancelledAtAPromptDrawsNothing()
        {
            // '*' cancels at the spacing prompt, so nothing is drawn.
            var output = HostSession.Run(Plugin, null, "RTUTM_CK", "0,0", "100,50", "*");
            Assert.DoesNotContain("+ [", output);
        }

        [Fact]
        public void GridInPaperSpaceMarksTheViewportWithItsModelCoordinates()
        {
            // The viewport shows 400 x 300 model units round 1050,1050 on 200 x 150 of paper.
            var output = HostSession.Run(Plugin, "example001.txt", "RTUTM_CK", "8", "", "", "", "");
            Assert.Contains("(X):850.000\t1,250.000", output);
            Assert.Contains("(Y):900.000\t1,200.000", output);
            // The ticks are one paper unit long: a horizontal one at 50,25 and a vertical one at
            // 70,25.
            Assert.Contains("LINE layer=0 49.5,25 50.5,25", output);
            Assert.Contains("LINE layer=0 70,24.5 70,25.5", output);
            // Labels show model coordinates, not paper ones.
            Assert.Contains("\"X=880.00\"", output);
            Assert.Contains("\"Y=920.00\"", output);
        }

        [Fact]
        public void CCMEXRejectsAnOpenPolylineAPointOffItAndAPVNotNextToEST()
        {
            var messages = new List<string>();
            // Each press consumes answers in order. Polyline 7 is rejected as open and 6 is
            // accepted. Point 5,5 is not a vertex, and 1000,1000 becomes EST. 1100,1100 is refused
            // as PV, and insert then reports the missing PV.
            HostSession.OnDialog<CC_Dialog>(d =>
            {
                d.Press("btn_selPolyline");
                d.Press("btn_selPolyline");
                d.Press("btn_selEstPt");
                d.Press("btn_selEstPt");
                d.Press("btn_selPV");
                d.Press("btn_InsertarCuadro");
                d.Press("btn_Close");
            }, messages);
            var output = HostSession.Run(Plugin, "example001.txt", "CCMEX", "7", "6", "5,5", "1000,1000", "1100,1100");
            Assert.Equal(new[] {
                "La polilínea seleccionada está abierta, selecciona una polilínea cerrada.",
                "El punto no es un vértice de la polilínea.",
                "El punto PV debe ser el vértice siguiente o anterior al punto EST.",
                "Falta el punto PV: selecciona un vértice de la polilínea." }, messages);
            // After the failed insert nothing is drawn.
            Assert.DoesNotContain("+ [", output);
        }
    }
}
