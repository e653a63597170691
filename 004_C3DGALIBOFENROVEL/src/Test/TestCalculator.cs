/*
 * Runs an IGaugeCalculatorType over a GaugeShape and prints the result rows to the console. Get_B
 * prints rows 2, 4, 6 and 8, Get_H prints rows 3, 5, 7 and 9, and both print row 1 as Hcr. The
 * left side is printed first, then the right side.
 */
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Test
{
    public class TestCalculator
    {
        private readonly GaugeOptions _gaugeOptions;
        private readonly GaugeShape _gaugeShape;
        private readonly IGaugeCalculatorType _gaugeCalculator;
        public TestCalculator(GaugeOptions options, GaugeShape shape, IGaugeCalculatorType gaugeCalculator)
        {
            _gaugeOptions = options;
            _gaugeShape = shape;
            _gaugeCalculator = gaugeCalculator;
        }

        public void Get_B()
        {
            // The calculator fills the shape in place; the loops below only read it, so the shape
            // must already hold NumPoints columns for rows 1 to 9.
            _gaugeCalculator.Get_B(_gaugeShape, _gaugeOptions);

            Console.WriteLine("-----------------");
            for (int i = 0; i < _gaugeShape.NumPoints; i++)
            {
                var Hcr = _gaugeShape.LeftCoordinates[1, i];
                // Values are scaled by 1000 and rounded to 2 decimals; 0.01234 prints as 12.34.
                var b1 = Math.Round(1000 * _gaugeShape.LeftCoordinates[2, i], 2);
                var b2 = Math.Round(1000 * _gaugeShape.LeftCoordinates[4, i], 2);
                var b3 = Math.Round(1000 * _gaugeShape.LeftCoordinates[6, i], 2);
                var b4 = Math.Round(1000 * _gaugeShape.LeftCoordinates[8, i], 2);

                Console.WriteLine($"Hcr= {Hcr} \tb1={b1} \tb2={b2} \tb3={b3} \tb4={b4}");
            }

            Console.WriteLine("-----------------");
            // Second block: the same rows for the right side.
            for (int i = 0; i < _gaugeShape.NumPoints; i++)
            {
                var Hcr = _gaugeShape.RightCoordinates[1, i];
                var b1 = Math.Round(1000 * _gaugeShape.RightCoordinates[2, i], 2);
                var b2 = Math.Round(1000 * _gaugeShape.RightCoordinates[4, i], 2);
                var b3 = Math.Round(1000 * _gaugeShape.RightCoordinates[6, i], 2);
                var b4 = Math.Round(1000 * _gaugeShape.RightCoordinates[8, i], 2);

                Console.WriteLine($"Hcr= {Hcr} \tb1={b1} \tb2={b2} \tb3={b3} \tb4={b4}");
            }
        }

        public void Get_H()
        {
            // Fills rows 3, 5, 7 and 9, which are printed below with the same ×1000 scaling and
            // rounding.
            _gaugeCalculator.Get_H(_gaugeShape, _gaugeOptions);
            
            Console.WriteLine("-----------------");
            for (int i = 0; i < _gaugeShape.NumPoints; i++)
            {
                var Hcr = _gaugeShape.LeftCoordinates[1, i];
                var h1 = Math.Round(1000 * _gaugeShape.LeftCoordinates[3, i], 2);
                var h2 = Math.Round(1000 * _gaugeShape.LeftCoordinates[5, i], 2);
                var h3 = Math.Round(1000 * _gaugeShape.LeftCoordinates[7, i], 2);
                var h4 = Math.Round(1000 * _gaugeShape.LeftCoordinates[9, i], 2);

                Console.WriteLine($"Hcr= {Hcr} \th1={h1} \th2={h2} \th3={h3} \th4={h4}");
            }

            Console.WriteLine("-----------------");
            for (int i = 0; i < _gaugeShape.NumPoints; i++)
            {
                var Hcr = _gaugeShape.RightCoordinates[1, i];
                var h1 = Math.Round(1000 * _gaugeShape.RightCoordinates[3, i], 2);
                var h2 = Math.Round(1000 * _gaugeShape.RightCoordinates[5, i], 2);
                var h3 = Math.Round(1000 * _gaugeShape.RightCoordinates[7, i], 2);
                var h4 = Math.Round(1000 * _gaugeShape.RightCoordinates[9, i], 2);

                Console.WriteLine($"Hcr= {Hcr} \th1={h1} \th2={h2} \th3={h3} \th4={h4}");
            }
        }
    }
}
