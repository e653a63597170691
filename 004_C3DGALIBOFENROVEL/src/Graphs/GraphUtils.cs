/*
 * Draws gauge outlines with System.Drawing onto a canvas whose origin sits at pixel (176, 330),
 * with y pointing up. DrawLine maps shape units to pixels, and every other drawing method goes
 * through it. Outline methods mirror left-side points by negating x. Each outline starts with a
 * segment joining the first left and first right point, then runs a polyline along each side. Pens
 * are created per call and disposed by using declarations.
 */
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Graphs
{
    public static class GraphUtils
    {
        public static void Axes(Graphics canvas)
        {
            using Pen _pen = new(Color.Black, 1);

            // Vertical axis at x = 176 from y = 20 to 330, and horizontal axis at y = 330 from x =
            // 20 to 330.
            canvas.DrawLine(_pen, 176, 20, 176, 330);
            canvas.DrawLine(_pen, 20, 330, 330, 330);
        }

        public static void DrawLine(Graphics canvas, float x1, float y1, float x2, float y2, Color color)
        {
            // The scale is 310 / 5.5 ≈ 56.36 px per unit, with y inverted. Example: (1, 2) maps to
            // (232.36, 217.27), and (0, 0) maps to the axis origin (176, 330).
            float ox1 = 176 + x1 * (330 - 20) / 5.5f;
            float oy1 = 330 - y1 * (330 - 20) / 5.5f;
            float ox2 = 176 + x2 * (330 - 20) / 5.5f;
            float oy2 = 330 - y2 * (330 - 20) / 5.5f;

            using Pen _pen = new(color, 2);

            canvas.DrawLine(_pen, ox1, oy1, ox2, oy2);
        }

        public static void DrawContorno(Graphics canvas, GaugeShape contorno, int index, Color color)
        {
            int n = contorno.NumPoints;

            // index selects the x row; the y row is index + 1. NumPoints must be at least 1.
            float x0_left = (float)contorno.LeftCoordinates[index, 0];
            float y0_left = (float)contorno.LeftCoordinates[index + 1, 0];
            float x0_right = (float)contorno.RightCoordinates[index, 0];
            float y0_right = (float)contorno.RightCoordinates[index + 1, 0];

            // The first segment joins the first left point, drawn mirrored, to the first right
            // point.
            DrawLine(canvas, -x0_left, y0_left, x0_right, y0_right, color);

            for (int i = 1; i < n; i++)
            {
                float x_left = (float)contorno.LeftCoordinates[index, i];
                float y_left = (float)contorno.LeftCoordinates[index + 1, i];
                float x_right = (float)contorno.RightCoordinates[index, i];
                float y_right = (float)contorno.RightCoordinates[index + 1, i];

                // Left gauge
                DrawLine(canvas, -x0_left, y0_left, -x_left, y_left, color);

                // Right gauge
                DrawLine(canvas, x0_right, y0_right, x_right, y_right, color);

                x0_left = x_left;
                y0_left = y_left;
                x0_right = x_right;
                y0_right = y_right;
            }
        }

        /// <summary>
        /// Same drawing as DrawContorno: mirrored left side, right side, and a joining first
        /// segment from the chosen row pair.
        /// </summary>
        public static void DrawElecContorno(Graphics canvas, GaugeShape contorno, int index, Color color)
        {
            int n = contorno.NumPoints;

            float x0_left = (float)contorno.LeftCoordinates[index, 0];
            float y0_left = (float)contorno.LeftCoordinates[index + 1, 0];
            float x0_right = (float)contorno.RightCoordinates[index, 0];
            float y0_right = (float)contorno.RightCoordinates[index + 1, 0];

            DrawLine(canvas, -x0_left, y0_left, x0_right, y0_right, color);

            for (int i = 1; i < n; i++)
            {
                float x_left = (float)contorno.LeftCoordinates[index, i];
                float y_left = (float)contorno.LeftCoordinates[index + 1, i];
                float x_right = (float)contorno.RightCoordinates[index, i];
                float y_right = (float)contorno.RightCoordinates[index + 1, i];

                // Left gauge
                DrawLine(canvas, -x0_left, y0_left, -x_left, y_left, color);

                // Right gauge
                DrawLine(canvas, x0_right, y0_right, x_right, y_right, color);

                x0_left = x_left;
                y0_left = y_left;
                x0_right = x_right;
                y0_right = y_right;
            }
        }

        /// <summary>
        /// The two lists may differ in length, but both must be non-empty because index 0 is read
        /// from each.
        /// </summary>
        public static void DrawEnvolvente(Graphics canvas, List<gPoint> leftPoints, List<gPoint> rightPoints, Color color)
        {
            int n_left = leftPoints.Count;
            int n_right = rightPoints.Count;

            // After the joining segment, each side is drawn as its own polyline; left x values are
            // negated.
            float x0_left = (float)leftPoints[0].X;
            float y0_left = (float)leftPoints[0].Y;
            float x0_right = (float)rightPoints[0].X;
            float y0_right = (float)rightPoints[0].Y;

            DrawLine(canvas, -x0_left, y0_left, x0_right, y0_right, color);

            for (int i = 1; i < n_left; i++)
            {
                float x_left = (float)leftPoints[i].X;
                float y_left = (float)leftPoints[i].Y;

                DrawLine(canvas, -x0_left, y0_left, -x_left, y_left, color);

                x0_left = x_left;
                y0_left = y_left;
            }

            for (int i = 1; i < n_right; i++)
            {
                float x_right = (float)rightPoints[i].X;
                float y_right = (float)rightPoints[i].Y;

                DrawLine(canvas, x0_right, y0_right, x_right, y_right, color);

                x0_right = x_right;
                y0_right = y_right;
            }
        }
    }
}
