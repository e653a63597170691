/*
 * A mutable point of station, elevation and offset whose text form lists station, offset, then
 * elevation.
 */
namespace Nameless.TelriTec.Reports.Core.Model
{
    public struct CivilCurvaMasa
    {
        public double Station;
        public double Elevation;
        public double Offset;

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", Station, Offset, Elevation);
        }
    }
}
