/*
 * Holds a polyline and the user's EST and PV vertices, validates the picks and turns the polyline
 * into coordinate-table rows. ValidateEst and ValidatePV accept or reject picked points, reporting
 * problems in message boxes. CalculateDirection finds the EST vertex index and whether PV follows
 * it in vertex order. ProcessPolyline then walks the vertices from EST in that direction,
 * computing bearing and distance for each leg and curve data for arc segments.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Resources;
using Nameless.SelneLor.Runtime;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nameless.SelneLor.Model.CC
{
    public class CC_Options : OptionsCC
    {
        public Polyline Pl;

        public string AreaFormatted
        {
            get => $"ÁREA: {StringUtility.FormatNumber(Pl.Area, NumOfDecimals)} m2";
        }

        /// <summary>
        /// Produces a leading row with only the start vertex and its coordinates, one row per leg
        /// into each following vertex, and a closing leg back to the start. With VertexStartIndex 1
        /// and four vertices, this gives V1 alone, then 1→2, 2→3, 3→4 and 4→1. It relies on
        /// PtEstIndex and NextDirection, which CalculateDirection sets.
        /// </summary>
        public List<CC_Row> ProcessPolyline()
        {
            var rows = new List<CC_Row>();
            var indicesInOrder = Control.Transactions.DrawerTransactions.GetPolylineVerticesInOrder(Pl, PtEstIndex, NextDirection);

            var ptItself = Pl.GetPoint2dAt(indicesInOrder[0]);
            var ptBefore = Pl.GetPoint2dAt(indicesInOrder[0]);
            rows.Add(new(Pl, IsAzimuth, NumOfDecimals, VertexStartIndex, Pl.GetPoint2dAt(indicesInOrder[0])));

            var index = 0;
            for (int i = 1; i < indicesInOrder.Length; i++)
            {
                ptItself = Pl.GetPoint2dAt(indicesInOrder[i]);
                ptBefore = Pl.GetPoint2dAt(indicesInOrder[i - 1]);

                var row = new CC_Row()
                {
                    UseAzimuth = IsAzimuth,
                    Est = VertexStartIndex + index,
                    Pv = VertexStartIndex + 1 + index,
                    V = VertexStartIndex + 1 + index,
                    X = ptItself.X,
                    Y = ptItself.Y,
                    NumOfDecimals = NumOfDecimals,
                    Parent = Pl,
                    ArcRumbo = string.Empty,
                    ArcDistancia = string.Empty,
                };

                index++;

                // Arc data comes from the segment joining the previous and current vertex. AutoCAD
                // numbers a segment by its starting vertex, so walking forward that is the
                // previous vertex's index, and walking backward it is the current one's.
                var tp = default(SegmentType);
                if (NextDirection)
                {
                    tp = Pl.GetSegmentType(indicesInOrder[i - 1]);
                    ExtractFromLineSegment(ref row, ptItself, ptBefore);
                    if (tp == SegmentType.Arc)
                    {
                        row.ArcDistancia = SetArcDistance(indicesInOrder[i - 1], row.Distancia, tp);
                        row.ArcRumbo = SetArcRumbo(indicesInOrder[i - 1], tp);
                    }
                }
                else
                {
                    tp = Pl.GetSegmentType(indicesInOrder[i]);
                    ExtractFromLineSegment(ref row, ptItself, ptBefore);
                    if (tp == SegmentType.Arc)
                    {
                        row.ArcDistancia = SetArcDistance(indicesInOrder[i], row.Distancia, tp);
                        row.ArcRumbo = SetArcRumbo(indicesInOrder[i], tp);
                    }
                }
                rows.Add(row);
            }

            // The closing leg runs from the last visited vertex back to the first, using the same
            // forward/backward rule; its arc fields start empty from the default constructor.
            ptItself = Pl.GetPoint2dAt(indicesInOrder[0]);
            ptBefore = Pl.GetPoint2dAt(indicesInOrder[indicesInOrder.Length - 1]);

            {
                var row = new CC_Row()
                {
                    UseAzimuth = IsAzimuth,
                    Est = VertexStartIndex + indicesInOrder.Length - 1,
                    Pv = VertexStartIndex,
                    V = VertexStartIndex,
                    X = ptItself.X,
                    Y = ptItself.Y,
                    NumOfDecimals = NumOfDecimals,
                    Parent = Pl
                };

                index++;

                var tp = default(SegmentType);
                if (NextDirection)
                {
                    tp = Pl.GetSegmentType(indicesInOrder[indicesInOrder.Length - 1]);
                    ExtractFromLineSegment(ref row, ptItself, ptBefore);
                    if (tp == SegmentType.Arc)
                    {
                        row.ArcDistancia = SetArcDistance(indicesInOrder[indicesInOrder.Length - 1], row.Distancia, tp);
                        row.ArcRumbo = SetArcRumbo(indicesInOrder[indicesInOrder.Length - 1], tp);
                    }
                }
                else
                {
                    tp = Pl.GetSegmentType(indicesInOrder[0]);
                    ExtractFromLineSegment(ref row, ptItself, ptBefore);
                    if (tp == SegmentType.Arc)
                    {
                        row.ArcDistancia = SetArcDistance(indicesInOrder[0], row.Distancia, tp);
                        row.ArcRumbo = SetArcRumbo(indicesInOrder[0], tp);
                    }
                }

                rows.Add(row);
            }


            return rows;
        }

        /// <summary>
        /// Arc length from the bulge: the included angle is 4·atan(|bulge|), multiplied by the
        /// radius. For example, bulge 1 is a half circle, so radius 10 gives π·10 ≈ 31.42.
        /// </summary>
        private double SetArcDistance(int plIndex)
        {
            var arc = Pl.GetArcSegment2dAt(plIndex);
            return (4 * Math.Atan(Math.Abs(Pl.GetBulgeAt(plIndex))) * arc.Radius);
        }

        /// <summary>
        /// Builds the curve label from the arc's EndAngle, split into degrees, minutes and seconds,
        /// and from the radius, both rounded to NumOfDecimals. Any exception yields an empty
        /// string, so the row shows no curve text.
        /// </summary>
        private string SetArcRumbo(int index, SegmentType segTp)
        {
            var ret = string.Empty;

            try
            {
                if (segTp == SegmentType.Arc)
                {
                    var arc = Pl.GetArcSegment2dAt(index);


                    // For example, 45.51° gives 45 degrees. The fraction 0.51° is about 1836
                    // seconds, which integer-divides to 30 minutes, and the leftover 0.6 minute
                    // becomes about 36 seconds, giving 45°30'36''.
                    var grad = arc.EndAngle * 180 / Math.PI;
                    var grads = (int)grad;
                    var mins = (grad % 1) * 3600;
                    var mt = (int)mins / 60;
                    var secs = (mins / 60) % 1;

                    secs = Math.Round(secs * 60, NumOfDecimals);

                    var rad = Math.Round(arc.Radius, NumOfDecimals);

                    string grad_mintues = $@"{grads}°{mt}'{secs}''";

                    ret = $"CENTRO DE CURVA\nDELTA = {grad_mintues}\nRADIO = {rad}\n \n";
                }
            }
            catch (Exception)
            {

            }

            return ret;
        }

        /// <summary>
        /// Combines the straight distance passed in, the arc length and the subtangent into one
        /// multi-line cell text; any exception gives an empty string.
        /// </summary>
        private string SetArcDistance(int index, double distance, SegmentType segTp)
        {
            var ret = string.Empty;

            try
            {
                var arc = Pl.GetArcSegment2dAt(index);

                var longi = Math.Round(distance, NumOfDecimals);
                var lc = Math.Round(SetArcDistance(index), NumOfDecimals);
                var tan = Math.Round(GetSubTangent(lc, arc.Radius), NumOfDecimals);

                ret = $"{longi}\nLONG. CURVA = {lc}\nSUB. TAN. = {tan}";
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// The leg runs from the previous vertex pn to the current p0. Its direction angle, in
        /// radians from the X axis, feeds both bearing formats, and its length is the straight
        /// chord even for arcs.
        /// </summary>
        private void ExtractFromLineSegment(ref CC_Row row, Point2d p0, Point2d pn)
        {
            var lnSeg = new LineSegment2d(pn, p0);
            var angle = lnSeg.Direction.Angle;
            row.Rumbo = angle.GetRumbo();
            row.Azimut = angle.GetAzimut();
            row.Distancia = lnSeg.Length;
        }

        /// <summary>
        /// Converts arc length to the central angle in radians (Lc/R, computed via degrees times
        /// 0.0174533) and returns R·tan(Δ/2). For example, R 10 and Lc 15.71 give Δ ≈ 90°, so the
        /// subtangent is about 10.
        /// </summary>
        private double GetSubTangent(double Lc, double Rc)
        {
            var angleCurve = 360 * Lc / (2 * Math.PI * Rc) * 0.0174533;
            return Rc * Math.Tan(angleCurve / 2);
        }

        /// <summary>
        /// Returns false silently when no polyline is set. Otherwise both points must be polyline
        /// vertices, and a message names whichever is missing.
        /// </summary>
        internal bool IsValid()
        {
            if (Pl != null)
            {
                var isValidEst = Validator.IsVertexValid(PtEst, Pl);
                var isValidPV = Validator.IsVertexValid(PtPV, Pl);

                if (isValidEst && isValidPV) return true;
                else if (!isValidEst && !isValidPV)
                {
                    MessageBox.Show(Errors.BothPointsMissing);
                    return false;
                }
                else if (isValidEst && !isValidPV)
                {
                    MessageBox.Show(Errors.PVPointsMissing);
                    return false;
                }
                else if (!isValidEst && isValidPV)
                {
                    MessageBox.Show(Errors.ESTPointsMissing);
                    return false;
                }

                return false;
            }
            else return false;
        }

        /// <summary>
        /// Accepts a point only if it is a polyline vertex and differs from PV. The vertex test
        /// comes first, so a non-vertex is reported as not belonging; a rejected point returns the
        /// origin.
        /// </summary>
        public override Point3d ValidateEst(Point3d pt)
        {
            var isValid = Validator.IsVertexValid(pt, Pl);
            var isNotPV = !pt.IsEqualTo(PtPV);

            if (isValid && isNotPV) return pt;
            else if (!isValid)
            {
                MessageBox.Show(Errors.PtNotBelong);
                return default(Point3d);
            }
            else if (!isNotPV)
            {
                MessageBox.Show(Errors.PtDefinedAsPV);
                return default(Point3d);
            }
            else
            {
                MessageBox.Show(Errors.PtInvalid);
                return default(Point3d);
            }
        }

        /// <summary>
        /// PV needs a valid EST first, must be a vertex other than EST, and must sit directly
        /// before or after EST along the polyline. A rejected point returns the origin.
        /// </summary>
        public override Point3d ValidatePV(Point3d pt)
        {
            var isValid = Validator.IsVertexValid(pt, Pl);
            var isValidEst = Validator.IsVertexValid(PtEst, Pl);
            var isNotEst = !pt.IsEqualTo(PtEst);
            if (isValid && isNotEst && isValidEst)
            {
                var isNextOrBefore = Validator.IsNextOrBefore(pt, PtEst, Pl);
                if (isNextOrBefore) return pt;
                else
                {
                    MessageBox.Show(Errors.PVMustBeNextOrBefore);
                    return default(Point3d);
                }
            }
            else if (!isValidEst)
            {
                MessageBox.Show(Errors.SelFirstPtEst);
                return default(Point3d);
            }
            else if (!isValid)
            {
                MessageBox.Show(Errors.PtNotBelong);
                return default(Point3d);
            }
            else if (!isNotEst)
            {
                MessageBox.Show(Errors.PtDefinedAsEST);
                return default(Point3d);
            }
            else
            {
                MessageBox.Show(Errors.PtInvalid);
                return default(Point3d);
            }
        }

        /// <summary>
        /// Resets PtEstIndex, then locates the EST and PV indices, stopping once both are found.
        /// NextDirection is true when PV directly follows EST, including the wrap from the last
        /// vertex to 0. With five vertices, EST 4 and PV 0 give true, while EST 2 and PV 1 give
        /// false.
        /// </summary>
        internal bool CalculateDirection()
        {
            var isValid = IsValid();
            PtEstIndex = -1;
            int PtPVIndex = -1;
            if (isValid)
            {
                for (int i = 0; i < Pl.NumberOfVertices; i++)
                {
                    if (Pl.GetPoint3dAt(i).IsEqualTo(PtEst))
                    {
                        PtEstIndex = i;
                    }
                    else if (Pl.GetPoint3dAt(i).IsEqualTo(PtPV))
                    {
                        PtPVIndex = i;
                    }
                    if (PtEstIndex != -1 && PtPVIndex != -1) break;
                }

                NextDirection = (PtEstIndex == PtPVIndex - 1) || (PtEstIndex == Pl.NumberOfVertices - 1 && PtPVIndex == 0);
            }

            return isValid;
        }
    }
}
