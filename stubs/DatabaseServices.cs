// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.DatabaseServices, only the members the
// plug-ins call. Objects live in memory; a transaction that aborts takes back the objects it added,
// one that commits marks those it opened for write as changed.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite, ForNotify }
    public enum SegmentType { Line, Arc, Coincident, Point, Empty }
    public enum CellAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public struct Handle
    {
        public long Value { get; }
        public Handle(long value) { Value = value; }
        public override string ToString() => Value.ToString("X");
    }

    public struct ObjectId
    {
        internal DBObject Target;
        internal ObjectId(DBObject target) { Target = target; }
        public static ObjectId Null => default;
        public bool IsNull => Target == null;
        public Handle Handle => Target?.Handle ?? default;
        public Database Database => Target?.Database;
        /// <summary>
        /// Gives back the object itself whatever the mode asks for, with no transaction needed and
        /// nothing recorded as written, unlike the host, which opens the object through the top
        /// transaction.
        /// </summary>
        public DBObject GetObject(OpenMode mode) => Target;
        public static bool operator ==(ObjectId a, ObjectId b) => a.Target == b.Target;
        public static bool operator !=(ObjectId a, ObjectId b) => a.Target != b.Target;
        public override bool Equals(object obj) => obj is ObjectId o && o.Target == Target;
        public override int GetHashCode() => Target?.GetHashCode() ?? 0;
        public override string ToString() => IsNull ? "(0)" : $"({Handle.Value})";
    }

    public class ObjectIdCollection : List<ObjectId> { }

    public abstract class DBObject : IDisposable
    {
        public Database Database { get; internal set; }
        public Handle Handle { get; internal set; }
        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public ObjectId Id => ObjectId;
        public bool IsErased { get; internal set; }
        /// <summary>
        /// Does nothing here, unlike the host, where it turns an object opened for read into one
        /// opened for write; an object upgraded this way is not added to Changed at commit.
        /// </summary>
        public void UpgradeOpen() { }
        public void Dispose() { }
        /// <summary>What the host's command line prints for this object.</summary>
        public virtual string Describe() => GetType().Name.ToUpperInvariant();
        protected static string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);
        protected static string P(Point3d p) => $"{F(p.X)},{F(p.Y)}";
    }

    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public virtual Extents3d GeometricExtents => new Extents3d(Point3d.Origin, Point3d.Origin);
        /// <summary>
        /// Sets only the layer, taken from the current layer; the host also applies the database's
        /// default colour, linetype and other entity settings.
        /// </summary>
        public void SetDatabaseDefaults() => Layer = ((LayerTableRecord)(Database ?? HostApplicationServices.WorkingDatabase).Clayer.Target).Name;
        public override string Describe() => $"{base.Describe()} layer={Layer}";
    }

    public abstract class Curve : Entity { }

    public class Line : Curve
    {
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public Line() { }
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public override string Describe() => $"{base.Describe()} {P(StartPoint)} {P(EndPoint)}";
    }

    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public string TextString { get; set; } = "";
        public double Height { get; set; } = 2.5;
        public double Rotation { get; set; }
        public override string Describe() => $"{base.Describe()} {P(Position)} h={F(Height)} \"{TextString}\"";
    }

    public class Polyline : Curve
    {
        readonly List<(Point2d pt, double bulge)> vertices = new();
        public bool Closed { get; set; }
        public int NumberOfVertices => vertices.Count;
        /// <summary>
        /// The two widths are dropped here, while the host stores a start and an end width for each
        /// vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, (pt, bulge));
        public void RemoveVertexAt(int index) => vertices.RemoveAt(index);
        public Point2d GetPoint2dAt(int index) => vertices[index].pt;
        public Point3d GetPoint3dAt(int index) => new Point3d(vertices[index].pt.X, vertices[index].pt.Y, 0);
        public double GetBulgeAt(int index) => vertices[index].bulge;
        int Next(int index) => index + 1 < vertices.Count ? index + 1 : (Closed ? 0 : throw new ArgumentOutOfRangeException(nameof(index)));

        public SegmentType GetSegmentType(int index)
        {
            if (index >= vertices.Count || (!Closed && index == vertices.Count - 1)) return SegmentType.Empty;
            if (GetPoint2dAt(index).IsEqualTo(GetPoint2dAt(Next(index)))) return SegmentType.Coincident;
            return vertices[index].bulge == 0 ? SegmentType.Line : SegmentType.Arc;
        }

        public CircularArc2d GetArcSegment2dAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Arc) throw new InvalidOperationException("eInvalidInput");
            return new CircularArc2d(GetPoint2dAt(index), GetPoint2dAt(Next(index)), vertices[index].bulge);
        }

        /// <summary>Shoelace area of the vertices plus, for each arc, its circular segment on the bulge's side.</summary>
        public double Area
        {
            get
            {
                double a = 0;
                int n = vertices.Count;
                for (int i = 0; i < n; i++)
                {
                    var p = vertices[i].pt;
                    var q = vertices[(i + 1) % n].pt;
                    a += (p.X * q.Y - q.X * p.Y) / 2;
                    if (GetSegmentType(i) == SegmentType.Arc)
                    {
                        var arc = GetArcSegment2dAt(i);
                        a += Math.Sign(vertices[i].bulge) * arc.Radius * arc.Radius / 2 * (arc.EndAngle - Math.Sin(arc.EndAngle));
                    }
                }
                return Math.Abs(a);
            }
        }

        public override Extents3d GeometricExtents => new Extents3d(
            new Point3d(vertices.Min(v => v.pt.X), vertices.Min(v => v.pt.Y), 0),
            new Point3d(vertices.Max(v => v.pt.X), vertices.Max(v => v.pt.Y), 0));

        public override string Describe() => $"{base.Describe()} {(Closed ? "closed" : "open")} " +
            string.Join(" ", vertices.Select(v => $"{F(v.pt.X)},{F(v.pt.Y)}" + (v.bulge != 0 ? $",{F(v.bulge)}" : "")));
    }

    /// <summary>Named by 003's usings; no member is called.</summary>
    public class Polyline2d : Curve { }

    public class Viewport : Entity
    {
        public Point3d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point2d ViewCenter { get; set; }
        public double ViewHeight { get; set; }
        public override Extents3d GeometricExtents => new Extents3d(
            new Point3d(CenterPoint.X - Width / 2, CenterPoint.Y - Height / 2, 0),
            new Point3d(CenterPoint.X + Width / 2, CenterPoint.Y + Height / 2, 0));
        public override string Describe() => $"{base.Describe()} centre={P(CenterPoint)} {F(Width)}x{F(Height)} view={F(ViewCenter.X)},{F(ViewCenter.Y)} h={F(ViewHeight)}";
    }

    public class Cell
    {
        public string TextString { get; set; } = "";
        public double? TextHeight { get; set; }
        public CellAlignment? Alignment { get; set; }
    }

    public class Column { public double Width { get; set; } }
    public class Row { public double Height { get; set; } }

    public class CellRange
    {
        public int TopRow, LeftColumn, BottomRow, RightColumn;
        public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn) =>
            new CellRange { TopRow = topRow, LeftColumn = leftColumn, BottomRow = bottomRow, RightColumn = rightColumn };
    }

    public class Table : Entity
    {
        Cell[,] cells = new Cell[0, 0];
        public List<Row> Rows { get; } = new();
        public List<Column> Columns { get; } = new();
        public List<CellRange> MergedRanges { get; } = new();
        public Point3d Position { get; set; }

        public void SetSize(int rows, int columns)
        {
            cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++) for (int c = 0; c < columns; c++) cells[r, c] = new Cell();
            Rows.Clear(); Columns.Clear();
            for (int r = 0; r < rows; r++) Rows.Add(new Row());
            for (int c = 0; c < columns; c++) Columns.Add(new Column());
        }

        public CellsAccess Cells => new CellsAccess(this);
        public struct CellsAccess
        {
            readonly Table t;
            internal CellsAccess(Table t) { this.t = t; }
            public Cell this[int row, int column] => t.cells[row, column];
        }

        /// <summary>
        /// Only records the range, unlike the host, which merges the cells into one; each cell here
        /// keeps its own text, and Describe still prints them all.
        /// </summary>
        public void MergeCells(CellRange range) => MergedRanges.Add(range);
        public void SetRowHeight(double height) => Rows.ForEach(r => r.Height = height);
        public void SetColumnWidth(double width) => Columns.ForEach(c => c.Width = width);
        /// <summary>
        /// Does nothing here, whereas the host lays out the table's rows and columns.
        /// </summary>
        public void GenerateLayout() { }

        public override string Describe()
        {
            var lines = new List<string> { $"{base.Describe()} at {P(Position)} {Rows.Count}x{Columns.Count}" };
            for (int r = 0; r < Rows.Count; r++)
                lines.Add("  " + string.Join(" | ", Enumerable.Range(0, Columns.Count).Select(c => cells[r, c].TextString.Replace("\n", " / "))));
            return string.Join(Environment.NewLine, lines);
        }
    }

    public class LayerTableRecord : DBObject
    {
        public string Name { get; set; }
        public Color Color { get; set; }
    }

    public abstract class SymbolTable<T> : DBObject, IEnumerable<ObjectId> where T : DBObject
    {
        internal readonly Dictionary<string, ObjectId> Records = new(StringComparer.OrdinalIgnoreCase);
        public bool Has(string name) => Records.ContainsKey(name);
        /// <summary>
        /// A missing name throws KeyNotFoundException here, whereas the host throws its own runtime
        /// exception.
        /// </summary>
        public ObjectId this[string name] => Records[name];
        public IEnumerator<ObjectId> GetEnumerator() => Records.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayerTable : SymbolTable<LayerTableRecord>
    {
        public ObjectId Add(LayerTableRecord record)
        {
            // There is no name check, so a record whose name is already present replaces that
            // entry in Records; the host rejects a duplicate record name.
            var id = Database.Register(record);
            Records[record.Name] = id;
            return id;
        }
    }

    public class BlockTable : SymbolTable<BlockTableRecord> { }

    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        public string Name { get; internal set; }
        internal readonly List<Entity> Entities = new();
        public ObjectId AppendEntity(Entity entity)
        {
            Entities.Add(entity);
            return Database.Register(entity);
        }
        public IEnumerator<ObjectId> GetEnumerator() => Entities.Where(e => !e.IsErased).Select(e => e.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Transaction : IDisposable
    {
        readonly Database db;
        readonly int firstObject;
        readonly List<DBObject> written = new();
        bool done;
        internal Transaction(Database db) { this.db = db; firstObject = db.Objects.Count; }
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            // Erased objects come back as well, and the three-argument overload ignores
            // openErased; the host refuses an erased object unless openErased is true.
            if (id.IsNull) throw new Runtime.Exception("eNullObjectId");
            if (mode == OpenMode.ForWrite) written.Add(id.Target);
            return id.Target;
        }
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode);
        /// <summary>
        /// Does nothing, because Abort finds new objects by their position in Database.Objects; in
        /// the host, only objects added here are taken back on abort.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        /// <summary>Keeps what was added, and marks what was opened for write as changed.</summary>
        public void Commit() { done = true; db.TransactionManager.Open.Remove(this); db.Changed.UnionWith(written); }
        /// <summary>Takes back every object added since this transaction started.</summary>
        public void Abort()
        {
            if (done) return;
            done = true;
            db.TransactionManager.Open.Remove(this);
            // Only additions are undone: objects opened for write keep their changes, which the
            // host's abort would restore, and non-entity objects added since the start leave
            // Objects without being marked erased.
            foreach (var obj in db.Objects.Skip(firstObject).OfType<Entity>()) obj.IsErased = true;
            foreach (var btr in db.Objects.OfType<BlockTableRecord>()) btr.Entities.RemoveAll(e => e.IsErased);
            db.Objects.RemoveRange(firstObject, db.Objects.Count - firstObject);
        }
        public void Dispose() => Abort();
    }

    public class TransactionManager
    {
        readonly Database db;
        internal readonly List<Transaction> Open = new();
        internal TransactionManager(Database db) { this.db = db; }
        public Transaction StartTransaction() { var tr = new Transaction(db); Open.Add(tr); return tr; }
        public Transaction TopTransaction => Open.LastOrDefault();
    }
}
