/*
 * Region keys in which each country name is an alias of its two-letter code, so Chile equals CL.
 */
namespace Nameless.SelneLor.Model
{
    public enum ResourceRegion
    {
        Global,
        Centro,
        Cac,
        AR,
        CL,
        CO,
        PA,
        Argentina = AR,
        Chile = CL,
        Colombia = CO,
        Panama = PA
    }
}
