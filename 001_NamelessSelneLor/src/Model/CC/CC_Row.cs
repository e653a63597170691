/*
 * A single coordinate-table row holding the leg's station numbers, vertex number, coordinates,
 * both bearing formats and distance, rendered as seven cell strings for display.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Runtime;
using System;

namespace Nameless.SelneLor.Model.CC
{
    public class CC_Row : BasicRow
    {
        public int Est;
        public int Pv;
        public int V;

        public override Handle Handle => (Parent as Polyline).Handle;

        /// <summary>
        /// Builds the leading row that carries only a vertex and its coordinates. Est and Pv stay
        /// -1 and the distance stays NaN, so those cells print empty.
        /// </summary>
        public CC_Row(Polyline pl, bool isAzimuth, int numOfDecimals, int vertexStartIndex, Point2d vertex)
        {
            UseAzimuth = isAzimuth;
            Est = -1;
            Pv = -1;
            V = vertexStartIndex;
            X = vertex.X;
            Y = vertex.Y;
            NumOfDecimals = numOfDecimals;
            Parent = pl;
            Azimut = string.Empty;
            Rumbo = string.Empty;
            ArcRumbo = string.Empty;
            Distancia = double.NaN;
            ArcDistancia = string.Empty;
        }

        public CC_Row()
        {
            UseAzimuth = false;
            Est = -1;
            Pv = -1;
            V = 1;
            X = double.NaN;
            Y = double.NaN;
            NumOfDecimals = 2;
            Parent = null;
            Azimut = string.Empty;
            Rumbo = string.Empty;
            ArcRumbo = string.Empty;
            Distancia = double.NaN;
            ArcDistancia = string.Empty;
        }

        /// <summary>
        /// Column order is EST, PV, bearing, distance, vertex, then Y before X; station numbers of
        /// -1 print as empty cells.
        /// </summary>
        public override string[] Data
        {
            get => new string[] {
                    Est != -1 ? Est.ToString() : string.Empty,
                    Pv != -1 ? Pv.ToString() : string.Empty,
                    getAzimutRumbo(),
                    getDistance(),
                    V.ToString(),
                    StringUtility.FormatNumber(Y, NumOfDecimals),
                    StringUtility.FormatNumber(X, NumOfDecimals),
            };
        }

        /// <summary>
        /// Arc text, when present, replaces the plain distance because it already begins with the
        /// chord. Otherwise NaN gives an empty cell, and any other value is rounded to
        /// NumOfDecimals.
        /// </summary>
        private string getDistance()
        {
            if (ArcDistancia.Length > 0) return ArcDistancia;
            else if (double.IsNaN(Distancia)) return string.Empty;
            else return Math.Round(Distancia, NumOfDecimals).ToString();
        }

        /// <summary>
        /// Picks azimuth or rumbo according to UseAzimuth and puts any curve text on the following
        /// lines.
        /// </summary>
        private string getAzimutRumbo()
        {
            var azRumb = UseAzimuth ? Azimut : Rumbo;
            if (ArcRumbo.Length > 0) return $"{azRumb}\n{ArcRumbo}";
            else return azRumb;
        }

        public override string ToString()
        {
            string fmt = "EST:{0} PV: {1} {2}: {3} D:{4} V:{5} Y:{6} X:{7}";
            return string.Format(fmt, Data[0], Data[1], UseAzimuth ? "Azimut" : "Rumbo", Data[2], Data[3], Data[4], Data[5], Data[6]);
        }
    }
}
