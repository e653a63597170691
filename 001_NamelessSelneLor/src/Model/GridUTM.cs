using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control;
using System.Collections.Generic;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// A coordinate grid over the rectangle between two corners, picked in any order. isPaperSpace
    /// marks a grid drawn in a viewport, whose spacing is already in paper units.
    /// </summary>
    public class GridUTM
    {
        public readonly Point3d PtMin;
        public readonly Point3d PtMax;
        public readonly double Spacing;

        /// <summary>
        /// Labels read X= and Y= when true, E= and N= when false.
        /// </summary>
        public bool UseXY = true;

        public GridUTM(Point3d ptA, Point3d ptB, double spacing, bool isPaperSpace = false)
        {
            PtMin = new Point3d(System.Math.Min(ptA.X, ptB.X), System.Math.Min(ptA.Y, ptB.Y), 0);
            PtMax = new Point3d(System.Math.Max(ptA.X, ptB.X), System.Math.Max(ptA.Y, ptB.Y), 0);
            Spacing = spacing;
        }

        private string Label(bool isX, double value) =>
            (isX ? (UseXY ? "X=" : "E=") : (UseXY ? "Y=" : "N=")) + StringUtility.FormatNumber(value, 2);

        private static DBText Text(double x, double y, double height, string text, double rotation = 0) =>
            new DBText { Position = new Point3d(x, y, 0), Height = height, TextString = text, Rotation = rotation };

        /// <summary>
        /// Lines at every multiple of the spacing between the corners, each labelled with its
        /// coordinate: eastings below the bottom edge, northings left of the left edge.
        /// </summary>
        public void Draw()
        {
            var ents = new List<Entity>();
            double h = Spacing / 10;
            for (double x = System.Math.Ceiling(PtMin.X / Spacing) * Spacing; x <= PtMax.X; x += Spacing)
            {
                ents.Add(new Line(new Point3d(x, PtMin.Y, 0), new Point3d(x, PtMax.Y, 0)));
                ents.Add(Text(x, PtMin.Y - 2 * h, h, Label(true, x), System.Math.PI / 2));
            }
            for (double y = System.Math.Ceiling(PtMin.Y / Spacing) * Spacing; y <= PtMax.Y; y += Spacing)
            {
                ents.Add(new Line(new Point3d(PtMin.X, y, 0), new Point3d(PtMax.X, y, 0)));
                ents.Add(Text(PtMin.X - 8 * h, y, h, Label(false, y)));
            }
            if (ents.Count > 0) Drawer.Entity(ents.ToArray());
        }

        /// <summary>
        /// Cross marks every Spacing (paper units) from the lower-left corner; mark i, j stands for
        /// the model point (initX + i·size, initY + j·size), whose coordinates label the bottom row
        /// and the left column.
        /// </summary>
        public void DrawAsPlus(double initX, double initY, double size, double markSize)
        {
            var ents = new List<Entity>();
            double half = markSize / 2;
            for (int i = 0; PtMin.X + i * Spacing <= PtMax.X; i++)
            {
                double x = PtMin.X + i * Spacing;
                for (int j = 0; PtMin.Y + j * Spacing <= PtMax.Y; j++)
                {
                    double y = PtMin.Y + j * Spacing;
                    ents.Add(new Line(new Point3d(x - half, y, 0), new Point3d(x + half, y, 0)));
                    ents.Add(new Line(new Point3d(x, y - half, 0), new Point3d(x, y + half, 0)));
                    if (i == 0) ents.Add(Text(x + half, y + half / 2, half, Label(false, initY + j * size)));
                }
                ents.Add(Text(x + half / 2, PtMin.Y + half, half, Label(true, initX + i * size), System.Math.PI / 2));
            }
            if (ents.Count > 0) Drawer.Entity(ents.ToArray());
        }
    }
}
