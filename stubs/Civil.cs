// Stand-in for the host program (Civil 3D): Autodesk.Aec / Autodesk.Civil, only the members the
// plug-ins call. Alignments are built from their PIs (tangents, arcs and clothoids computed for
// real), profiles from their PVIs; the drawing file's Civil lines are read by ReadCivil.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public string Name { get; set; }
        public override string Describe() => $"{base.Describe()} \"{Name}\"";
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    public enum AlignmentEntityType { Line = 257, Arc = 258, Spiral = 259 }
    public enum ProfileEntityType { None = 0, Tangent = 1, Circular = 2, ParabolaSymmetric = 3 }
    public enum VerticalCurveType { Crest = 1, Sag = 2 }
    public enum MaterialQuantityType { Cut = 1, Fill = 2, Structures = 3 }

    public abstract class AlignmentEntity
    {
        public int EntityId { get; internal set; }
        public abstract AlignmentEntityType EntityType { get; }
    }

    /// <summary>The base of every alignment entity, lines included: stations, end points and length.</summary>
    public abstract class AlignmentCurve : AlignmentEntity
    {
        public double StartStation { get; internal set; }
        public double EndStation => StartStation + Length;
        public Point2d StartPoint { get; internal set; }
        public Point2d EndPoint { get; internal set; }
        public abstract double Length { get; }
    }

    public class AlignmentLine : AlignmentCurve
    {
        public override AlignmentEntityType EntityType => AlignmentEntityType.Line;
        public override double Length => StartPoint.GetDistanceTo(EndPoint);
    }

    public class AlignmentArc : AlignmentCurve
    {
        public override AlignmentEntityType EntityType => AlignmentEntityType.Arc;
        public Point2d CenterPoint { get; internal set; }
        public double Radius { get; internal set; }
        /// <summary>Included angle, radians.</summary>
        public double Delta { get; internal set; }
        public override double Length => Radius * Delta;
        /// <summary>Tangent length from each end to the PI.</summary>
        public double ExternalTangent => Radius * Math.Tan(Delta / 2);
        public double PIStation => StartStation + ExternalTangent;
    }

    public class AlignmentSpiral : AlignmentCurve
    {
        public override AlignmentEntityType EntityType => AlignmentEntityType.Spiral;
        double length;
        public override double Length => length;
        internal void SetLength(double l) => length = l;
        public double A { get; internal set; }
    }

    public class AlignmentEntityCollection : IEnumerable<AlignmentEntity>
    {
        internal readonly List<AlignmentEntity> Items = new();
        public int Count => Items.Count;
        public AlignmentEntity GetEntityByOrder(int index) => Items[index];
        public IEnumerator<AlignmentEntity> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Alignment : Aec.DatabaseServices.Entity
    {
        public AlignmentEntityCollection Entities { get; } = new();
        public double StartingStation { get; internal set; }
        public double EndingStation => StartingStation + Length;
        public double Length => Entities.Items.OfType<AlignmentCurve>().Sum(e => e.Length);
        internal readonly ObjectIdCollection SampleLineGroups = new();
        public ObjectIdCollection GetSampleLineGroupIds() => SampleLineGroups;

        static Vector2d Unit(Point2d a, Point2d b) { var v = a.GetVectorTo(b); return new Vector2d(v.X / v.Length, v.Y / v.Length); }
        static Point2d Add(Point2d p, Vector2d v, double f) => new Point2d(p.X + v.X * f, p.Y + v.Y * f);

        /// <summary>
        /// Builds the entities from the PIs: tangent, then at each inner PI with a radius an arc, with
        /// clothoids of length ls on both sides when ls &gt; 0.
        /// </summary>
        internal void Build(IList<Point2d> pis, IList<(double r, double ls)> curves)
        {
            var cur = pis[0];
            double station = StartingStation;
            void Push(AlignmentCurve e) { e.EntityId = Entities.Count + 1; e.StartStation = station; station += e.Length; Entities.Items.Add(e); }
            for (int i = 1; i < pis.Count - 1; i++)
            {
                var (r, ls) = curves[i];
                if (r <= 0) { Push(new AlignmentLine { StartPoint = cur, EndPoint = pis[i] }); cur = pis[i]; continue; }
                var dIn = Unit(pis[i - 1], pis[i]);
                var dOut = Unit(pis[i], pis[i + 1]);
                double turn = Math.Atan2(dIn.X * dOut.Y - dIn.Y * dOut.X, dIn.X * dOut.X + dIn.Y * dOut.Y);
                double side = Math.Sign(turn), delta = Math.Abs(turn);
                var nIn = new Vector2d(-dIn.Y * side, dIn.X * side);
                // The shift p and the tangent extension k come from the first terms of the
                // clothoid series, as do the spiral end offsets below; the host computes exact
                // clothoid geometry, so long spirals on tight radii come out slightly off its
                // positions here.
                double ts = ls / (2 * r), p = ls * ls / (24 * r), k = ls / 2 - ls * ls * ls / (240 * r * r);
                double t = (r + p) * Math.Tan(delta / 2) + k;
                var tsPt = Add(pis[i], dIn, -t);
                var stPt = Add(pis[i], dOut, t);
                Push(new AlignmentLine { StartPoint = cur, EndPoint = tsPt });
                var center = Add(Add(tsPt, dIn, k), nIn, r + p);
                // With ls of 0, ts, p and k are all 0, so the arc starts at the tangent point and
                // spans the whole deflection, giving a simple circular curve.
                var sc = ls > 0 ? Add(Add(tsPt, dIn, ls - ls * ls * ls / (40 * r * r)), nIn, ls * ls / (6 * r) - Math.Pow(ls, 4) / (336 * r * r * r)) : tsPt;
                double arcDelta = delta - 2 * ts, rot = side * arcDelta;
                var cs = new Point2d(center.X + (sc.X - center.X) * Math.Cos(rot) - (sc.Y - center.Y) * Math.Sin(rot),
                                     center.Y + (sc.X - center.X) * Math.Sin(rot) + (sc.Y - center.Y) * Math.Cos(rot));
                if (ls > 0) { var s = new AlignmentSpiral { StartPoint = tsPt, EndPoint = sc, A = Math.Sqrt(r * ls) }; s.SetLength(ls); Push(s); }
                Push(new AlignmentArc { StartPoint = sc, EndPoint = cs, CenterPoint = center, Radius = r, Delta = arcDelta });
                if (ls > 0) { var s = new AlignmentSpiral { StartPoint = cs, EndPoint = stPt, A = Math.Sqrt(r * ls) }; s.SetLength(ls); Push(s); }
                cur = stPt;
            }
            Push(new AlignmentLine { StartPoint = cur, EndPoint = pis[pis.Count - 1] });
        }

        public override string Describe() => $"{base.Describe()} {F(StartingStation)}..{F(EndingStation)} " +
            string.Join(" ", Entities.OfType<AlignmentCurve>().Select(e => $"{e.EntityType}@{F(e.StartStation)}"));
    }

    public abstract class ProfileEntity
    {
        public abstract ProfileEntityType EntityType { get; }
        public double StartStation { get; internal set; }
        public double EndStation { get; internal set; }
        public double StartElevation { get; internal set; }
        public double EndElevation { get; internal set; }
        public double Length => EndStation - StartStation;
    }

    public class ProfileTangent : ProfileEntity
    {
        public override ProfileEntityType EntityType => ProfileEntityType.Tangent;
        public double Grade => (EndElevation - StartElevation) / Length;
    }

    /// <summary>A symmetric parabola; grades as fractions, K in length per percent of grade change.</summary>
    public class ProfileParabolaSymmetric : ProfileEntity
    {
        public override ProfileEntityType EntityType => ProfileEntityType.ParabolaSymmetric;
        public double GradeIn { get; internal set; }
        public double GradeOut { get; internal set; }
        public double PVIStation => (StartStation + EndStation) / 2;
        public double PVIElevation => StartElevation + GradeIn * Length / 2;
        public double K => Length / Math.Abs(100 * (GradeOut - GradeIn));
        public VerticalCurveType CurveType => GradeOut < GradeIn ? VerticalCurveType.Crest : VerticalCurveType.Sag;
    }

    public class ProfilePVI
    {
        public double Station { get; internal set; }
        public double Elevation { get; internal set; }
        public double VerticalCurveLength { get; internal set; }
    }

    public class Profile : Aec.DatabaseServices.Entity
    {
        public List<ProfileEntity> Entities { get; } = new();
        public List<ProfilePVI> PVIs { get; } = new();
        public ObjectId AlignmentId { get; internal set; }
        public double StartingStation => PVIs[0].Station;
        public double EndingStation => PVIs[PVIs.Count - 1].Station;

        /// <summary>Tangents between the PVIs, a symmetric parabola of the PVI's length round each that has one.</summary>
        internal void Build()
        {
            double G(int i) => (PVIs[i + 1].Elevation - PVIs[i].Elevation) / (PVIs[i + 1].Station - PVIs[i].Station);
            double s = PVIs[0].Station, z = PVIs[0].Elevation;
            for (int i = 1; i < PVIs.Count; i++)
            {
                var pvi = PVIs[i];
                double half = i < PVIs.Count - 1 ? pvi.VerticalCurveLength / 2 : 0, gIn = G(i - 1);
                double bvc = pvi.Station - half;
                Entities.Add(new ProfileTangent { StartStation = s, StartElevation = z, EndStation = bvc, EndElevation = pvi.Elevation - gIn * half });
                s = bvc; z = pvi.Elevation - gIn * half;
                if (half > 0)
                {
                    double gOut = G(i);
                    Entities.Add(new ProfileParabolaSymmetric { StartStation = s, StartElevation = z, EndStation = pvi.Station + half, EndElevation = pvi.Elevation + gOut * half, GradeIn = gIn, GradeOut = gOut });
                    s = pvi.Station + half; z = pvi.Elevation + gOut * half;
                }
            }
        }
    }

    public class QTOMaterial
    {
        public string Name { get; internal set; }
        public Guid Guid { get; } = Guid.NewGuid();
        public MaterialQuantityType QuantityType { get; internal set; }
    }

    public class QTOMaterialList : IEnumerable<QTOMaterial>
    {
        internal readonly List<QTOMaterial> Materials = new();
        public string Name { get; internal set; }
        public Guid Guid { get; } = Guid.NewGuid();
        public IEnumerator<QTOMaterial> GetEnumerator() => Materials.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class QTOMaterialListCollection : List<QTOMaterialList> { }

    /// <summary>The area a material takes in one sample line's section.</summary>
    public class MaterialSection : DBObject
    {
        public double Area { get; internal set; }
    }

    public class SampleLine : Aec.DatabaseServices.Entity
    {
        public double Station { get; internal set; }
        internal readonly Dictionary<(Guid, Guid), ObjectId> Sections = new();
        public ObjectId GetMaterialSectionId(Guid materialListGuid, Guid materialGuid) =>
            Sections.TryGetValue((materialListGuid, materialGuid), out var id) ? id : ObjectId.Null;
    }

    public class SampleLineGroup : Aec.DatabaseServices.Entity
    {
        internal readonly ObjectIdCollection SampleLines = new();
        internal readonly ObjectIdCollection MassHaulViews = new();
        public ObjectId ParentAlignmentId { get; internal set; }
        public QTOMaterialListCollection MaterialLists { get; } = new();
        public ObjectIdCollection GetSampleLineIds() => SampleLines;
        public ObjectIdCollection GetMassHaulViewIds() => MassHaulViews;
    }

    public class Corridor : Aec.DatabaseServices.Entity { }

    public class MassHaulView : Aec.DatabaseServices.Entity { }

    public class ParamDouble
    {
        public string Key { get; internal set; }
        public int DisplayOrder { get; internal set; }
        public double Value { get; set; }
    }

    public class Subassembly : Aec.DatabaseServices.Entity
    {
        public List<ParamDouble> ParamsDouble { get; } = new();
        public override string Describe() => $"{base.Describe()} " + string.Join(" ", ParamsDouble.OrderBy(p => p.DisplayOrder).Select(p => $"{p.Key}={F(p.Value)}"));
    }

    public sealed class SubassemblyCollection : IEnumerable<ObjectId>
    {
        readonly Database db;
        internal SubassemblyCollection(Database db) { this.db = db; }
        public IEnumerator<ObjectId> GetEnumerator() => db.Entities.OfType<Subassembly>().Select(s => s.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The host reads a Subassembly Composer package (.pkt); the stand-in makes a subassembly of
        /// that name with the double parameters the package's placeholder names: a line "PARAMS n"
        /// gives 4·n parameters. As the host, it refuses a name that a subassembly already has.
        /// </summary>
        public ObjectId ImportSACSubassembly(string subassemblyName, string sourceFile, Point3d location)
        {
            if (db.Entities.OfType<Subassembly>().Any(s => s.Name == subassemblyName))
                throw new ArgumentException($"A subassembly named \"{subassemblyName}\" already exists.", nameof(subassemblyName));
            int n = System.IO.File.ReadAllLines(sourceFile).Select(l => l.Split(' ')).Where(w => w[0] == "PARAMS").Select(w => int.Parse(w[1])).First();
            var sub = new Subassembly { Name = subassemblyName };
            // Each parameter gets the key P0, P1, ... and the value 0, whereas the host takes each
            // parameter's name and default value from the package.
            for (int i = 0; i < 4 * n; i++) sub.ParamsDouble.Add(new ParamDouble { Key = $"P{i}", DisplayOrder = i });
            // The location argument is ignored here and the subassembly goes into model space with
            // no position, unlike the host, which places it at that point.
            var ms = (BlockTableRecord)db.ModelSpaceId.GetObject(OpenMode.ForWrite);
            return ms.AppendEntity(sub);
        }
    }
}

namespace Autodesk.Civil.ApplicationServices
{
    public class CivilDocument
    {
        readonly Database db;
        CivilDocument(Database db) { this.db = db; SubassemblyCollection = new SubassemblyCollection(db); }
        public static CivilDocument GetCivilDocument(Database db) => new CivilDocument(db);
        public SubassemblyCollection SubassemblyCollection { get; }
        public ObjectIdCollection GetAlignmentIds() { var c = new ObjectIdCollection(); c.AddRange(db.Entities.OfType<Alignment>().Select(a => a.ObjectId)); return c; }
        public ObjectIdCollection CorridorCollection { get { var c = new ObjectIdCollection(); c.AddRange(db.Entities.OfType<Corridor>().Select(a => a.ObjectId)); return c; } }
    }

    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument => CivilDocument.GetCivilDocument(AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database);
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        Aec.DatabaseServices.Entity Named(string name) => Entities.OfType<Aec.DatabaseServices.Entity>().First(e => e.Name == name);

        /// <summary>
        /// ALIGNMENT name start-station x,y x,y[,radius[,clothoid length]] ... x,y;
        /// PROFILE name alignment station,elevation[,curve length] ...;
        /// SAMPLELINES group alignment material-list|- station:cut:fill ... ('-': no material list, no sample lines);
        /// CORRIDOR name; MASSHAUL name group.
        /// </summary>
        bool ReadCivil(string[] w, BlockTableRecord btr)
        {
            switch (w[0].ToUpperInvariant())
            {
                case "ALIGNMENT":
                    var al = new Alignment { Name = w[1], StartingStation = Num(w[2]) };
                    var pis = w.Skip(3).Select(v => v.Split(',').Select(Num).ToArray()).ToList();
                    al.Build(pis.Select(n => new Point2d(n[0], n[1])).ToList(), pis.Select(n => (n.Length > 2 ? n[2] : 0, n.Length > 3 ? n[3] : 0)).ToList());
                    btr.AppendEntity(al);
                    return true;
                case "PROFILE":
                    var pr = new Profile { Name = w[1], AlignmentId = Named(w[2]).ObjectId };
                    foreach (var n in w.Skip(3).Select(v => v.Split(',').Select(Num).ToArray()))
                        pr.PVIs.Add(new ProfilePVI { Station = n[0], Elevation = n[1], VerticalCurveLength = n.Length > 2 ? n[2] : 0 });
                    pr.Build();
                    btr.AppendEntity(pr);
                    return true;
                case "SAMPLELINES":
                    var parent = (Alignment)Named(w[2]);
                    var group = new SampleLineGroup { Name = w[1], ParentAlignmentId = parent.ObjectId };
                    parent.SampleLineGroups.Add(Register(group));
                    if (w[3] == "-") return true;
                    var list = new QTOMaterialList { Name = w[3] };
                    // Every material list gets exactly two materials, one cut and one fill, with
                    // these fixed names, whereas the host's lists hold whatever materials were
                    // defined in the drawing.
                    list.Materials.Add(new QTOMaterial { Name = "Corte", QuantityType = MaterialQuantityType.Cut });
                    list.Materials.Add(new QTOMaterial { Name = "Relleno", QuantityType = MaterialQuantityType.Fill });
                    group.MaterialLists.Add(list);
                    foreach (var n in w.Skip(4).Select(v => v.Split(':').Select(Num).ToArray()))
                    {
                        var sl = new SampleLine { Name = $"SL-{n[0]}", Station = n[0] };
                        for (int m = 0; m < 2; m++)
                            sl.Sections[(list.Guid, list.Materials[m].Guid)] = Register(new MaterialSection { Area = n[1 + m] });
                        group.SampleLines.Add(Register(sl));
                    }
                    return true;
                case "CORRIDOR":
                    btr.AppendEntity(new Corridor { Name = w[1] });
                    return true;
                case "MASSHAUL":
                    Objects.OfType<SampleLineGroup>().First(g => g.Name == w[2]).MassHaulViews.Add(btr.AppendEntity(new MassHaulView { Name = w[1] }));
                    return true;
            }
            return false;
        }
    }
}

namespace Autodesk.AECC.Interop.Land
{
    /// <summary>The COM tangent of an alignment; points are {x, y} arrays, as COM returns them.</summary>
    public interface AeccAlignmentTangent
    {
        double StartingStation { get; }
        double EndingStation { get; }
        double Length { get; }
        double Direction { get; }
        object StartPoint { get; }
        object EndPoint { get; }
    }
}

namespace Autodesk.Aec.Geometry
{
    /// <summary>Imported by 002's commands; none of its members is called.</summary>
    internal static class NamespaceHolder { }
}
