/*
 * Copies one gauge type's width and height table rows into rows 0 and 1 of both the left and right
 * coordinate matrices. Both sides start identical.
 */
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    internal static class GaugeShapeFillCoordinates
    {
        public static void Fill(GaugeShape contorno, int GaugeShapeType, double[][] widths, double[][] heights)
        {
            // widths[GaugeShapeType] and heights[GaugeShapeType] need at least NumPoints entries,
            // or indexing throws.
            int n = contorno.NumPoints;
            for (int i = 0; i < n; i++)
            {
                contorno.LeftCoordinates[0, i] = widths[GaugeShapeType][i];
                contorno.LeftCoordinates[1, i] = heights[GaugeShapeType][i];
                contorno.RightCoordinates[0, i] = widths[GaugeShapeType][i];
                contorno.RightCoordinates[1, i] = heights[GaugeShapeType][i];
            }
        }
    }
}
