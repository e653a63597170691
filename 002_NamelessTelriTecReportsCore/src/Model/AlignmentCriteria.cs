/*
 * Lists six alignment properties as the values of one enumeration.
 */
namespace Nameless.TelriTec.Reports.Core.Model
{
    public enum AlignmentCriteria
    {
        StartStation,
        EndStation,
        Length,
        Direction,
        StartPoint,
        EndPoint
    }
}
