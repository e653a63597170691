/*
 * Holds one entry of a station list: either a station with its elevation, or a child distance
 * linked to it through Parent. WPF visibility values show or hide the station and elevation.
 */
using System;
using System.Windows;

namespace Nameless.TelriTec.Reports.Core.Model
{
    public class VFEntry
    {
        public int Index { get; set; }
        public double Station { get; set; }
        public double Elevation { get; set; }

        public VFEntry Parent;
        /// <summary>
        /// Reads and writes only the side chosen by LeftOrientation and zeroes the other. For
        /// example, with LeftOrientation true, setting 5 stores DistanceLeft 5 and DistanceRight 0,
        /// so LeftOrientation must be set first.
        /// </summary>
        public double Distance
        {
            get
            {
                if (LeftOrientation)
                    return DistanceLeft;

                return DistanceRight;
            }
            set
            {
                if (LeftOrientation)
                {
                    DistanceLeft = value;
                    DistanceRight = 0;
                }
                else
                {
                    DistanceRight = value;
                    DistanceLeft = 0;
                }
            }
        }
        public double DistanceLeft { get; set; }
        public double DistanceRight { get; set; }
        public double Desnivel { get; set; }
        public bool LeftOrientation { get; set; }
        public Visibility StationVisibility { get; set; }
        public Visibility ElevationVisibility { get; set; }
    }
}
