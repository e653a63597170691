using C3D_GALIBO_FENROVEL.Gauge.Models;

namespace C3D_GALIBO_FENROVEL.Gauge.Interfaces
{
    /// <summary>
    /// A track system's gauge parameters: nominal (LN) and maximum worn (LM) track gauge, the
    /// distance between rail-head centres (L), the cant (D0) and cant-deficiency (I0) allowances and
    /// the roll-centre height (hc0); S0 the flexibility coefficient, K the upper-part weight, Si and
    /// Sa the additional overthrows inside and outside a curve, Aosci and Aosca the oscillation
    /// angles (degrees) inside and outside.
    /// </summary>
    public interface IParameters
    {
        double LN { get; set; }
        double LM { get; set; }
        double L { get; set; }
        double D0 { get; set; }
        double I0 { get; set; }
        double hc0 { get; set; }

        double Get_S0(int GaugeShapeType, double h);
        double Get_K(int GaugeShapeType, double h);
        double Get_Si(int GaugeShapeType, double h, double r);
        double Get_Sa(int GaugeShapeType, double h, double r);
        double Get_Aosci(int GaugeShapeType, double h, int TipoVia, int EstadoVia);
        double Get_Aosca(int GaugeShapeType, double h, int TipoVia, int EstadoVia);
    }

    /// <summary>
    /// Fills a shape's computed contours: Get_B the half-widths b1..b4 (columns 2, 4, 6, 8), Get_H
    /// the heights h1..h4 (columns 3, 5, 7, 9).
    /// </summary>
    public interface IGaugeCalculatorType
    {
        void Get_B(GaugeShape shape, GaugeOptions options);
        void Get_H(GaugeShape shape, GaugeOptions options);
    }

    /// <summary>
    /// The random margins. Get_J takes the lateral terms {Tvia, DBG, DBC, DBsu, DBca, Dosca, C} and
    /// returns J3, J4, J3*, J4* at 1..4; Get_V takes the vertical terms {Tv, DHGCi, DHGCa, DHsu,
    /// DHca, DHosca, C} and returns Vi1, Va1, Vi2, Va2, Vi1*, Va1*, Vi2*, Va2* at 1..8. Index 0 holds
    /// the unscaled root sum of all the terms.
    /// </summary>
    public interface IDACalculator
    {
        double[] Get_J(double[] parameters);
        double[] Get_V(double[] parameters);
    }
}
