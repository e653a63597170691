using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using Nameless.TelriTec.Reports.Core.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    /// <summary>
    /// The rows of the three CL reports, read from Civil 3D objects.
    /// </summary>
    public static class CivilUtils
    {
        private static double Direction(AlignmentLine line) => line.StartPoint.GetVectorTo(line.EndPoint).Angle;

        /// <summary>
        /// A row per vertex of the alignment: the start, each PI between two tangents (the curves,
        /// clothoids and arc, that join them), and the end. The angle is the vertex's interior angle
        /// in grads; Distance runs from the previous vertex, Rectas is the tangent before the vertex.
        /// </summary>
        public static List<RectaCurvaRow> GetRectaCurvaRows(Alignment alignment)
        {
            var entities = Enumerable.Range(0, alignment.Entities.Count).Select(i => alignment.Entities.GetEntityByOrder(i)).ToList();
            var lines = entities.OfType<AlignmentLine>().ToList();
            var rows = new List<RectaCurvaRow>();
            Point2d lastVertex = lines[0].StartPoint;

            rows.Add(new RectaCurvaRow { VertexName = "INICIO", Angle = double.NaN, Distance = 0, Radius = double.NaN, Clot = double.NaN, Tangent = double.NaN, Desarrollo = double.NaN, Rectas = double.NaN, DistanceTotal = alignment.StartingStation, OBS = string.Empty });

            for (int v = 0; v < lines.Count - 1; v++)
            {
                AlignmentLine before = lines[v], after = lines[v + 1];
                var curves = entities.Skip(entities.IndexOf(before) + 1).Take(entities.IndexOf(after) - entities.IndexOf(before) - 1).OfType<AlignmentCurve>().ToList();
                var arc = curves.OfType<AlignmentArc>().FirstOrDefault();
                var spiral = curves.OfType<AlignmentSpiral>().FirstOrDefault();

                // The PI: where the two tangents meet.
                Vector2d d1 = before.StartPoint.GetVectorTo(before.EndPoint), d2 = after.StartPoint.GetVectorTo(after.EndPoint);
                double cross = d1.X * d2.Y - d1.Y * d2.X;
                Point2d pi = before.EndPoint;
                if (Math.Abs(cross) > 1e-12)
                {
                    var w = before.StartPoint.GetVectorTo(after.StartPoint);
                    double t = (w.X * d2.Y - w.Y * d2.X) / cross;
                    pi = new Point2d(before.StartPoint.X + d1.X * t, before.StartPoint.Y + d1.Y * t);
                }

                double deflection = (Direction(after) - Direction(before)) * 180 / Math.PI;
                if (deflection > 180) deflection -= 360;
                if (deflection < -180) deflection += 360;
                double tangent = before.EndPoint.GetDistanceTo(pi);

                rows.Add(new RectaCurvaRow
                {
                    VertexName = $"V{v + 1}",
                    Angle = deflection.ToGradian(deflection > 0),
                    Distance = lastVertex.GetDistanceTo(pi),
                    Radius = arc?.Radius ?? double.NaN,
                    Clot = spiral?.A ?? double.NaN,
                    Tangent = tangent,
                    Desarrollo = curves.Sum(c => c.Length),
                    Rectas = before.Length,
                    DistanceTotal = before.EndStation + tangent,
                    OBS = spiral != null ? "Clotoide - Curva - Clotoide" : arc != null ? "Curva circular" : string.Empty
                });
                lastVertex = pi;
            }

            var last = lines[lines.Count - 1];
            rows.Add(new RectaCurvaRow { VertexName = "FIN", Angle = double.NaN, Distance = lastVertex.GetDistanceTo(last.EndPoint), Radius = double.NaN, Clot = double.NaN, Tangent = double.NaN, Desarrollo = double.NaN, Rectas = last.Length, DistanceTotal = last.EndStation, OBS = string.Empty });
            return rows;
        }

        /// <summary>
        /// The start, then for each tangent its slope row and for each PVI that ends it either its
        /// vertical curve (start PC, vertex with curve length and K, end FC) or the plain vertex;
        /// then the end. Slopes are in percent.
        /// </summary>
        public static List<SlopeElementRow> GetSlopeElementRows(Profile profile)
        {
            var rows = new List<SlopeElementRow> { SlopeElementRow.InitialRow(profile.PVIs[0].Elevation, profile.StartingStation) };
            int vertex = 0;
            foreach (var entity in profile.Entities)
            {
                if (entity is ProfileTangent tangent)
                {
                    rows.Add(SlopeElementRow.SlopeRow(tangent.Grade * 100, tangent.Length));
                    var pvi = profile.PVIs.FirstOrDefault(p => Math.Abs(p.Station - tangent.EndStation) < 1e-6);
                    if (pvi != null && pvi != profile.PVIs[profile.PVIs.Count - 1])
                        rows.Add(SlopeElementRow.VertexRow(++vertex, pvi.Station, pvi.Elevation));
                }
                else if (entity is ProfileParabolaSymmetric curve)
                {
                    vertex++;
                    rows.Add(SlopeElementRow.CurvePointRow(vertex, curve.StartStation, curve.StartElevation));
                    rows.Add(SlopeElementRow.VertexCurveRow(vertex, curve.PVIStation, curve.Length, curve.PVIElevation, curve.K, curve.CurveType == VerticalCurveType.Crest));
                    rows.Add(SlopeElementRow.CurvePointRow(vertex, curve.EndStation, curve.EndElevation, true));
                }
            }
            rows.Add(SlopeElementRow.LastRow(profile.PVIs[profile.PVIs.Count - 1].Elevation, profile.EndingStation));
            return rows;
        }

        /// <summary>
        /// A row per sample line of the group, in station order: the distance from the alignment's
        /// start and from the previous line, and for cut and fill the section's area, the volume since
        /// the previous section by average end areas, and the running volume. material names the
        /// group's material list; a list that isn't there gives areas of 0.
        /// </summary>
        public static List<EarthCubicationRow> GetEarthCubicationRows(EntityNameItem sampleLineGroup, Alignment alignment, string material)
        {
            var group = (SampleLineGroup)sampleLineGroup.Entity;
            var list = group.MaterialLists.FirstOrDefault(l => l.Name == material);
            var cut = list?.FirstOrDefault(m => m.QuantityType == MaterialQuantityType.Cut);
            var fill = list?.FirstOrDefault(m => m.QuantityType == MaterialQuantityType.Fill);

            double Area(SampleLine line, QTOMaterial m)
            {
                var id = m == null ? ObjectId.Null : line.GetMaterialSectionId(list.Guid, m.Guid);
                return id.IsNull ? 0 : ((MaterialSection)id.GetObject(OpenMode.ForRead)).Area;
            }

            var rows = new List<EarthCubicationRow>();
            EarthCubicationRow previous = null;
            foreach (var line in group.GetSampleLineIds().Cast<ObjectId>().Select(id => (SampleLine)id.GetObject(OpenMode.ForRead)).OrderBy(l => l.Station))
            {
                var row = new EarthCubicationRow
                {
                    DistAcum = line.Station - alignment.StartingStation,
                    DistParcial = previous == null ? 0 : line.Station - alignment.StartingStation - previous.DistAcum,
                    Cut = new EarthCubicationRegistry { Surface = Area(line, cut) },
                    Fill = new EarthCubicationRegistry { Surface = Area(line, fill) }
                };
                row.Cut.VolumeParcial = previous == null ? 0 : (previous.Cut.Surface + row.Cut.Surface) / 2 * row.DistParcial;
                row.Fill.VolumeParcial = previous == null ? 0 : (previous.Fill.Surface + row.Fill.Surface) / 2 * row.DistParcial;
                row.Cut.VolumeTotal = (previous?.Cut.VolumeTotal ?? 0) + row.Cut.VolumeParcial;
                row.Fill.VolumeTotal = (previous?.Fill.VolumeTotal ?? 0) + row.Fill.VolumeParcial;
                rows.Add(row);
                previous = row;
            }
            return rows;
        }
    }
}
