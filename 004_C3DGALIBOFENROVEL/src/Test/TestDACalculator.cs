/*
 * Checks an IDACalculator by building its parameter arrays from BaseCalculator terms for each
 * point of the left side, then printing the returned arrays. Test_J reads row 1 as Hcr, and Test_V
 * also reads row 0 as h. Options supply the type, track type, velocity and track state to every
 * term.
 */
using C3D_GALIBO_FENROVEL.Gauge.Common;
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;
using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Test
{
    public class TestDACalculator
    {
        private readonly GaugeOptions _gaugeOptions;
        private readonly GaugeShape _gaugeShape;
        private readonly BaseCalculator _baseCalculator;
        private readonly IDACalculator _daCalculator;
        public TestDACalculator(GaugeOptions options, GaugeShape shape, BaseCalculator calculator, IDACalculator daCalculator)
        {
            _gaugeOptions = options;
            _gaugeShape = shape;
            _daCalculator = daCalculator;
            _baseCalculator = calculator;
        }

        public void Test_J()
        {
            for (int n = 0; n < _gaugeShape.NumPoints; n++)
            {
                var Hcr = _gaugeShape.LeftCoordinates[1, n];

                // C is 1 when Hcr < 0.5 and 1.2 otherwise; Hcr = 0.5 takes 1.2. It is the last
                // array element.
                var C = Hcr < 0.5 ? 1 : 1.2;

                // Seven entries in a fixed order: Tvia, DBG, DBC, DBsu, DBca, Dosca, C. Get_J
                // reads them by position, so reordering changes the result.
                double[] ParametrosGJ = new double[] {
                _baseCalculator.Get_Tvia(_gaugeOptions.TrackType),
                _baseCalculator.Get_DBG(_gaugeOptions.GaugeShapeType, Hcr, _gaugeOptions.TrackType, _gaugeOptions.Velocity),
                _baseCalculator.Get_DBC(_gaugeOptions.GaugeShapeType, Hcr, _gaugeOptions.TrackType, _gaugeOptions.Velocity),
                _baseCalculator.Get_DBsu(_gaugeOptions.GaugeShapeType, Hcr),
                _baseCalculator.Get_DBca(_gaugeOptions.GaugeShapeType, Hcr),
                _baseCalculator.Get_Dosca(_gaugeOptions.GaugeShapeType, Hcr, _gaugeOptions.TrackType, _gaugeOptions.TrackState), C };


                // Elements 1 to 4 of the result are printed, scaled by 1000 and rounded to 2
                // decimals; element 0 is not printed.
                var NuevaJ = _daCalculator.Get_J(ParametrosGJ);
                Console.WriteLine($"Hcr= {Hcr} \tJ3= {Math.Round(1000 * NuevaJ[1], 2)}\tJ4= {Math.Round(1000 * NuevaJ[2], 2)}\tJ3*= {Math.Round(1000 * NuevaJ[3], 2)}\tJ4*= {Math.Round(1000 * NuevaJ[4], 2)}");
            }
        }

        public void Test_V()
        {

            for (int n = 0; n < _gaugeShape.NumPoints; n++)
            {
                var Hcr = _gaugeShape.LeftCoordinates[1, n];
                // h comes from row 0 of the left coordinates, while Hcr comes from row 1.
                var h = _gaugeShape.LeftCoordinates[0, n];
                var C = Hcr < 0.5 ? 1 : 1.2;

                // Seven entries by position: the constant 0.02, DHGCi, DHGCa, DHsu, DHca, DHosca,
                // C.
                double[] parametrosVel = new double[] {
                0.02,
                _baseCalculator.Get_DHGCi(_gaugeOptions.GaugeShapeType, Hcr, h, _gaugeOptions.TrackType, _gaugeOptions.Velocity),
                _baseCalculator.Get_DHGCa(_gaugeOptions.GaugeShapeType, Hcr, h, _gaugeOptions.TrackType, _gaugeOptions.Velocity),
                _baseCalculator.Get_DHsu(h),
                _baseCalculator.Get_DHca(h),
                _baseCalculator.Get_DHosca(_gaugeOptions.GaugeShapeType, Hcr, h,_gaugeOptions.TrackType, _gaugeOptions.TrackState),C };

                // Elements 1 to 8 of the result are printed, each ×1000 and rounded to 2 decimals.
                var NuevaV = _daCalculator.Get_V(parametrosVel);
                Console.WriteLine($"Hcr= {Hcr} \tVi1= {Math.Round(1000 * NuevaV[1], 2)}\tVa1= {Math.Round(1000 * NuevaV[2], 2)}\tVi2*= {Math.Round(1000 * NuevaV[3], 2)}\tVa2*= {Math.Round(1000 * NuevaV[4], 2)} \tVi1*= {Math.Round(1000 * NuevaV[5], 2)}\tVa1*= {Math.Round(1000 * NuevaV[6], 2)}\tVi2*= {Math.Round(1000 * NuevaV[7], 2)}\t  Va2*= {Math.Round(1000 * NuevaV[8], 2)}");
            }
        }
    }
}
