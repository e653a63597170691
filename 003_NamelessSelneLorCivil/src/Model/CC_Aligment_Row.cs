/*
 * Holds one row of an alignment's construction table and renders it as seven text cells. In order
 * these are the start station, end station, bearing, distance (with curve length and sub-tangent
 * for arcs), the row's own station (plus PI for arcs), then Y and X. Stations are stored as raw
 * metres and formatted when read, and a NaN station renders as an empty cell.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Model;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Polyline2d = Autodesk.AutoCAD.DatabaseServices.Polyline2d;

namespace Nameless.SelneLor.Civil.Model
{
    public class CC_Aligment_Row : BasicRow
    {
        //Extra Data
        public StationType StartStation, EndStation;
        /// <summary>
        /// Data treats a NaN Cuerda as a tangent row and any other value as an arc row. Callers
        /// must therefore set it to NaN for straight segments, because the constructor leaves it at
        /// 0.
        /// </summary>
        public double PiStation, EstStation, PvStation, Station, Cuerda, SubTangent;

        /// <summary>
        /// Every row from one alignment reports that alignment's handle. The cast requires Parent
        /// to be an Alignment.
        /// </summary>
        public override Handle Handle => (Parent as Alignment).Handle;

        public CC_Aligment_Row( Alignment axi, int numOfDecimals, bool isAzimuth, double startStation, Point3d startPoint)
        {
            //Reset
            Parent = axi;
            UseAzimuth = isAzimuth;
            EstStation = double.NaN;
            PvStation = double.NaN;
            // Station feeds the row's own station cell. EstStation and PvStation stay NaN, which
            // renders as empty, until the caller sets them.
            Station = startStation;
            X = startPoint.X;
            Y = startPoint.Y;
            NumOfDecimals = numOfDecimals;
            Azimut = string.Empty;
            Rumbo = string.Empty;
            Distancia = double.NaN;
            StartStation = StationType.PST;
            EndStation = StationType.PST;
        }

        internal void ExtractFromLineSegment(Point2d p0, Point2d pn)
        {
            // Only the direction from p0 to pn matters here. Both the bearing and the azimuth
            // strings are stored, so the UseAzimuth choice is applied later, when Data is read.
            LineSegment2d ln = new LineSegment2d(p0, pn);
            var rads = ln.Direction.Angle;
            Rumbo = AcadUnitConvertor.GetRumbo(rads);
            Azimut = AcadUnitConvertor.GetAzimut(rads);
        }

        private string FormatStation(StationType stationTp  , double station)
        {
            if (double.IsNaN(station))
                return string.Empty;

            // Rounds to the decimals shown, then splits kilometres from metres, so 1999.999
            // gives "PST=2+0.00". Example: 1234.567 with 2 decimals gives "PST=1+234.57". Float
            // rounding in the subtraction is absorbed by FormatNumber.
            var kilo = System.Math.Round(station, NumOfDecimals, MidpointRounding.AwayFromZero) / 1000f;
            var meters = (kilo - (int)kilo) * 1000f;
            return $"{stationTp}=" + System.Math.Truncate(kilo) + "+" + StringUtility.FormatNumber(meters, NumOfDecimals);
        }

        public override string[] Data
        {
            get
            {
                //Checamos el estado del PV
                var pvStr = FormatStation(EndStation , Station);

                // A zero Distancia marks the opening row at the alignment's start. Its distance
                // cell is left empty and any arc data is ignored.
                if (Distancia == 0)
                {
                	return new string[]
					           {
						           FormatStation(StartStation, EstStation),
						           FormatStation(EndStation, PvStation),
						           UseAzimuth ? Azimut : Rumbo,
						           string.Empty,
						           pvStr,
						           StringUtility.FormatNumber(Y , NumOfDecimals),
						           StringUtility.FormatNumber(X, NumOfDecimals),
                               };
                }
                //Checamos el caso de si existe un arco
                string distanceCord_ST;

                if (double.IsNaN(Cuerda) )
                {
                    // For a tangent, the distance cell is just the segment length. It is blanked
                    // when the length is zero or negative.
                    distanceCord_ST = StringUtility.FormatNumber(Distancia, NumOfDecimals);

                    if (Distancia <= 0) 
                        distanceCord_ST = string.Empty;
                }
                else
                {
                    //Cambiamos el estado del PV si existe una curva o arco
                    var stb = new StringBuilder();
                    // For an arc, the distance cell stacks three lines: the chord length, then "Lc
                    // =" with the curve length, then "ST =" with the sub-tangent.
                    stb.Append(StringUtility.FormatNumber(Distancia, NumOfDecimals));
                    stb.Append("\nLc = ");
                    stb.Append(StringUtility.FormatNumber(Cuerda, NumOfDecimals));
                    stb.Append("\nST = ");
                    stb.Append(StringUtility.FormatNumber(SubTangent, NumOfDecimals));
                    distanceCord_ST = stb.ToString();

                    // A PI station of exactly 0 counts as absent, so no PI line is appended under
                    // the row's station.
                    if(PiStation != 0)
                        pvStr += "\n" + FormatStation(StationType.PI, PiStation);
                }

                return new string[]
                {                  
                    FormatStation(StartStation, EstStation),
                    FormatStation(EndStation, PvStation),
                    UseAzimuth?Azimut: Rumbo,
                    distanceCord_ST,
                    pvStr,
                    StringUtility.FormatNumber(Y , NumOfDecimals),
                    StringUtility.FormatNumber(X, NumOfDecimals),
                };
            }
        }

        public override string ToString()
        {
            // Reads Data once and labels its seven cells on a single line, using the Azimut or
            // Rumbo label to match the cell shown.
            var data = Data;
            return $"EST:{data[0]} PV: {data[1]} {(UseAzimuth ? "Azimut" : "Rumbo")}: {data[2]} D:{data[3]} V:{data[4]} Y:{data[5]} X:{data[6]}";
        }
    }
}
