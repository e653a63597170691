/*
 * Exchanges the left and right coordinate matrices element by element in place. Calling it twice
 * restores the original.
 */
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Gauge.Utils
{
    public static class GaugeUtils
    {
        public static void Swap(GaugeShape gaugeShape)
        {
            int n = gaugeShape.NumPoints;

            // Covers rows 0..Columns-1 and point indices 0..NumPoints-1 on both matrices.
            for (int i = 0; i < gaugeShape.Columns; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    double aux = gaugeShape.LeftCoordinates[i, j];
                    gaugeShape.LeftCoordinates[i, j] = gaugeShape.RightCoordinates[i, j];

                    gaugeShape.RightCoordinates[i, j] = aux;
                }
            }
        }
    }
}
