/*
 * Supplies track constants and the h- and r-dependent terms that gauge calculations read through
 * IParameters. The constructor fixes six defaults. Get_S0 and Get_K are piecewise-linear in h,
 * built from a local step helper Hv. Get_Si and Get_Sa combine Get_K with r and the half
 * difference (LM - LN) / 2. Get_Aosci and Get_Aosca pick a table entry whose column depends on
 * whether Get_S0 returns 0.3. GaugeShapeType 0 and 1 vary with h, type 2 does not, and any other
 * type makes Get_S0 or Get_K throw ArgumentException.
 */
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;

namespace C3D_GALIBO_FENROVEL.Gauge.Parameters
{
    public class IbericParameters : IParameters
    {
        public double LN { get; set; }
        public double LM { get; set; }
        public double L { get; set; }
        public double D0 { get; set ; }
        public double I0 { get; set; }
        public double hc0 { get; set; }

        /// <summary>
        /// With these defaults LM - LN = 0.03, so the (LM - LN) / 2 term added in Get_Si and Get_Sa
        /// is 0.015 unless a caller changes LM or LN through the setters.
        /// </summary>
        public IbericParameters()
        {
            LN = 1.435;
            LM = 1.465;
            L = 1.5;
            D0 = 0.05;
            I0 = 0.05;
            hc0 = 0.5;
        }

        public double Get_S0(int GaugeShapeType, double h)
        {
            // Hv is 1 when x >= x0 and 0 otherwise, so Hv(h, a) - Hv(h, b) is 1 only for a <= h <
            // b; this is how each formula below switches on one segment.
            static double Hv(double x, double x0)
            {
                return x >= x0 ? 1 : 0;
            }

            //Función S0, Ecuación de la línea roja del perfil de velocidades BYT (Ferroviario Ibérico)
            double result = 0;
            switch (GaugeShapeType)
            {
                case 0: //'3-04' GEB 3.0m
                    // Below 3.32 this gives 0.4 and from 3.7 up exactly 0.30; in between it falls
                    // linearly: h = 3.32 gives 1.52 / 3.8 = 0.4, h = 3.5 gives 1.34 / 3.8 ≈ 0.353,
                    // and it nears 1.14 / 3.8 = 0.3 at 3.7, so the segments join.
                    result = 0.4 * (1.0 - Hv(h, 3.32)) + (4.84 - h) * (Hv(h, 3.32) - Hv(h, 3.7)) / 3.8 + 0.30 * Hv(h, 3.7);
                    break;
                case 1: //'3-05' GEB 4.0m
                    // Same shape with the ramp over [3.32, 4.11): 3.16 / 7.9 = 0.4 at its start
                    // and 2.37 / 7.9 = 0.3 at its end.
                    result = 0.4 * (1.0 - Hv(h, 3.32)) + (6.48 - h) * (Hv(h, 3.32) - Hv(h, 4.11)) / 7.9 + 0.30 * Hv(h, 4.11);
                    break;
                case 2: //'3-06' GEC 3.7m
                    result = 0.4;
                    break;
                default:
                    throw new ArgumentException();
            }

            return result;
        }

        public double Get_K(int GaugeShapeType, double h)
        {
            static double Hv(double x, double x0)
            {
                return x >= x0 ? 1 : 0;
            }

            double result = 0;
            switch (GaugeShapeType)
            {
                case 0: //'3-04' GEB 3.0m
                    // K is 0 below 3.32, rises linearly to 1 at 3.7, and stays 1 above; h = 3.51
                    // gives 0.19 / 0.38 = 0.5.
                    result = 0.00 * (1.0 - Hv(h, 3.32)) + (h - 3.32) * (Hv(h, 3.32) - Hv(h, 3.7)) / 0.38 + 1.00 * Hv(h, 3.7);
                    break;
                case 1: //'3-05' GEB 4.0m
                    // Ramp over [3.32, 4.11); h = 3.715 gives 0.395 / 0.79 = 0.5.
                    result = 0 * (1.0 - Hv(h, 3.32)) + (h - 3.32) * (Hv(h, 3.32) - Hv(h, 4.11)) / 0.79 + 1 * Hv(h, 4.11);
                    break;
                case 2: //'3-06' GEC 3.7m
                    result = 0.00;
                    break;
                default:
                    throw new ArgumentException();
            }
            
            return result;
        }

        public double Get_Si(int GaugeShapeType, double h, double r)
        {
            double result = 0;
            //Función S, Ecuación linea negra de velocidades BYT (Ferroviario Ibérico) - Caso creciente
            double Si_k = Get_K(GaugeShapeType, h);

            // Type 2 uses neither h nor K, which Get_K returns as 0 for this type anyway.
            if (GaugeShapeType == 2)
            {
                if (r < 250)
                {
                    result = 50 / r - 0.185 + (LM - LN) / 2;
                }
                else
                {
                    result = 3.75 / r + (LM - LN) / 2;
                }
            }
            else
            {
                // Both r branches meet at r = 250: 3.75 / 250 = 0.015 = 50 / 250 - 0.185, and
                // 16.25 * K / 250 = 0.065 * K, so Si is continuous in r.
                if (r >= 250)
                {
                    // For h < 3.32 Get_K is 0, so these branches equal the K formulas with the K
                    // term dropped.
                    if (h < 3.32)
                    {
                        // Example r = 300: 3.75 / 300 + 0.015 = 0.0125 + 0.015 = 0.0275.
                        result = 3.75 / r + (LM - LN) / 2;
                    }
                    else
                    {
                        result = 3.75 / r + 16.25 * Si_k / r + (LM - LN) / 2;
                    }
                }
                else
                {
                    if (h < 3.32)
                    {
                        result = 50 / r - 0.185 + (LM - LN) / 2;
                    }
                    else
                    {
                        result = 50 / r - 0.185 + 0.065 * Si_k + (LM - LN) / 2;
                    }
                }
            }

            return result;
        }

        public double Get_Sa(int GaugeShapeType, double h, double r)
        {
            double result = 0;
            //Función S, Ecuación linea negra de velocidades BYT (Ferroviario Ibérico) - Caso creciente
            double Si_k = Get_K(GaugeShapeType, h);

            if (GaugeShapeType == 2)
            {
                if (r < 250)
                {
                    result = 60 / r - 0.225 + (LM - LN) / 2;
                }
                else
                {
                    result = 3.75 / r + (LM - LN) / 2;
                }
            }
            else
            {
                // At r = 250 the small-r formulas give 60 / 250 - 0.225 = 0.015 and K * (0.105 -
                // 10 / 250) = 0.065 * K, matching this branch, so Sa is continuous in r; for r >=
                // 250 Sa equals Si.
                if (r >= 250)
                {
                    if (h < 3.32)
                    {
                        result = 3.75 / r + (LM - LN) / 2;
                    }
                    else
                    {
                        result = 3.75 / r + 16.25 * Si_k / r + (LM - LN) / 2;
                    }
                }
                else
                {
                    if (h < 3.32)
                    {
                        result = 60 / r - 0.225 + (LM - LN) / 2;
                    }
                    else
                    {
                        result = 60 / r - 0.225 + Si_k * (0.105 - 10 / r) + (LM - LN) / 2;
                    }
                }
            }

            return result;
        }

        public double Get_Aosci(int GaugeShapeType, double h, int TipoVia, int EstadoVia)
        {
            //Valores Aosci de la Tedtablas C27 BYT
            //OSCILACIONES

            double D = 0;
            // Indexed as [TipoVia][EstadoVia][column]. Column 1 is used when Get_S0 is 0.3, column
            // 0 otherwise; TipoVia or EstadoVia outside 0..1 throws IndexOutOfRangeException.
            double[][][] Aosci = new double[][][]
            {
            new double[][] //'Via general
            {
            new double[] {0.10, 0.08}, //'Via CLC
            new double[] {0.20, 0.15} //'Via PLC
            },
            new double[][] //'Via de Garaje
            {
            new double[] {0.10, 0.08}, //'Via CLC
            new double[] {0.10, 0.08} //'Via PLC
            }
            };

            double[] auxAosci = Aosci[TipoVia][EstadoVia];
            // Get_S0 is 0.3 only for types 0 and 1 at or above the ramp end (3.7 or 4.11), where
            // the zeroed terms leave 0.30 * 1; type 2 always takes column 0. Example: type 2,
            // TipoVia 0, EstadoVia 1 gives 0.20.
            if (Math.Abs(Get_S0(GaugeShapeType, h) - 0.3) < 0.000000001)
            {
                D = auxAosci[1];
            }
            else
            {
                D = auxAosci[0];
            }

            return D;
        }

        public double Get_Aosca(int GaugeShapeType, double h, int TipoVia, int EstadoVia)
        {
            //Valores Aosca de la Tedtablas C27 BYT
            //OSCILACIONES
            double D = 0;
            double[][][] Aosca = new double[][][]
            {
            new double[][] //'Via general
            {
            new double[] {0.60, 0.45}, //'Via CLC
            new double[] {1.00, 0.75} //'Via PLC
            },
            new double[][] //'Via de Garaje
            {
            new double[] {0.60, 0.45}, //'Via CLC
            new double[] {0.60, 0.00} //'Via PLC
            }
            };
            double[] auxAosca = Aosca[TipoVia][EstadoVia];
            // An exact comparison still matches in those cases, because the sum reduces to exactly
            // 0.30 * 1. Example: type 0, h = 4, TipoVia 0, EstadoVia 1 gives 0.75.
            if (Get_S0(GaugeShapeType, h) == 0.3)
            {
                D = auxAosca[1];
            }
            else
            {
                D = auxAosca[0];
            }

            return D;
        }
    }
}
