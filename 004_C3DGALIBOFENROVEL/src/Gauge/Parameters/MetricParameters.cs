/*
 * Gives the IParameters values for the Metric variant. The constructor fixes six constants. S0 and
 * K are constant whatever the arguments, the S terms depend only on r and h, and the oscillation
 * terms depend only on TipoVia.
 */
using C3D_GALIBO_FENROVEL.Gauge.Interfaces;

namespace C3D_GALIBO_FENROVEL.Gauge.Parameters
{
    public class MetricParameters : IParameters
    {
        public double LN { get; set; }
        public double LM { get; set; }
        public double L { get; set; }
        public double D0 { get; set; }
        public double I0 { get; set; }
        public double hc0 { get; set; }

        /// <summary>
        /// LM - LN = 0.03, so every S formula below adds 0.015.
        /// </summary>
        public MetricParameters()
        {
            LN = 1.0;
            LM = 1.03;
            L = 1.055;
            D0 = 0.07;
            I0 = 0.07;
            hc0 = 0.5;
        }

        /// <summary>
        /// Always 0.4; the type and h are unused, so unknown types do not throw here.
        /// </summary>
        public double Get_S0(int GaugeShapeType, double h)
        {
            //Función S0, Ecuación de la línea roja del perfil de velocidades BYT (Metrico)
            return 0.4;
        }

        public double Get_K(int GaugeShapeType, double h)
        {
            return 1.0;
        }

        public double Get_Si(int GaugeShapeType, double h, double r)
        {
            double result = 0.0;

            //Función S, Ecuación linea negra de velocidades BYT (Metrico) - Caso creciente
            if (r > 100)
            {
                // r = 100 takes the else branch. The branches meet there: 20 / 100 - 0.190 = 0.01
                // = 1 / 100 and 20 / 100 - 0.185 = 0.015 = 1.5 / 100. Note that h = 0.4 counts as
                // the lower case.
                if (h <= 0.4)
                {
                    result = 1 / r + (LM - LN) / 2;
                }
                else
                {
                    result = 1.5 / r + (LM - LN) / 2;
                }
            }
            else
            {
                if (h <= 0.4)
                {
                    result = 20 / r - 0.190 + (LM - LN) / 2;
                }
                else
                {
                    result = 20 / r - 0.185 + (LM - LN) / 2;
                }
            }

            return result;
        }

        public double Get_Sa(int GaugeShapeType, double h, double r)
        {
            double result = 0.0;
            //Función S, Ecuación linea negra de velocidades BYT (Metrico) - Caso creciente
            if (r > 100)
            {
                // For r > 100 Sa equals Si. At r = 100, 24 / 100 - 0.230 = 0.01 and 24 / 100 -
                // 0.225 = 0.015 match the r > 100 values, so Sa is continuous at r = 100.
                if (h <= 0.4)
                {
                    result = 1 / r + (LM - LN) / 2;
                }
                else
                {
                    result = 1.5 / r + (LM - LN) / 2;
                }
            }
            else
            {
                if (h <= 0.4)
                {
                    result = 24 / r - 0.230 + (LM - LN) / 2;
                }
                else
                {
                    result = 24 / r - 0.225 + (LM - LN) / 2;
                }
            }

            return result;
        }

        /// <summary>
        /// TipoVia 0 gives 0.2 and any other value gives 0.1; the type, h and EstadoVia are unused.
        /// </summary>
        public double Get_Aosci(int GaugeShapeType, double h, int TipoVia, int EstadoVia)
        {
            //Valores Aosci de la Tedtablas C28 BYT
            //OSCILACIONES
            return TipoVia != 0 ? 0.1 : 0.2;
        }

        /// <summary>
        /// TipoVia 0 gives 1.0 and any other value gives 0.6; the other arguments are unused.
        /// </summary>
        public double Get_Aosca(int GaugeShapeType, double h, int TipoVia, int EstadoVia)
        {
            //Valores Aosci de la Tedtablas C28 BYT
            //OSCILACIONES
            return TipoVia != 0 ? 0.6 : 1.0;
        }
    }
}
