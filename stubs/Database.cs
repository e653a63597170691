// Stand-in for the host program (AutoCAD): the drawing database, loaded from the stand-in's own plain
// text format (see README): one entity a line, '#' comments.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public partial class Database
    {
        internal readonly List<DBObject> Objects = new();
        /// <summary>Objects opened for write in a committed transaction, since the host last cleared it.</summary>
        internal readonly HashSet<DBObject> Changed = new();
        long nextHandle = 1;
        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId CurrentSpaceId { get; set; }
        public ObjectId Clayer { get; set; }
        /// <summary>True while the Model tab is current.</summary>
        public bool TileMode => CurrentSpaceId == ModelSpaceId;
        internal ObjectId ModelSpaceId, PaperSpaceId;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            var bt = new BlockTable();
            BlockTableId = Register(bt);
            var lt = new LayerTable();
            LayerTableId = Register(lt);
            Clayer = lt.Add(new LayerTableRecord { Name = "0", Color = Color.FromColorIndex(ColorMethod.ByAci, 7) });
            foreach (var name in new[] { BlockTableRecord.ModelSpace, BlockTableRecord.PaperSpace })
                bt.Records[name] = Register(new BlockTableRecord { Name = name });
            ModelSpaceId = bt[BlockTableRecord.ModelSpace];
            PaperSpaceId = bt[BlockTableRecord.PaperSpace];
            CurrentSpaceId = ModelSpaceId;
            OnCreated();
        }

        partial void OnCreated();

        internal ObjectId Register(DBObject obj)
        {
            if (obj.Database == this) return obj.ObjectId;
            obj.Database = this;
            obj.Handle = new Handle(nextHandle++);
            Objects.Add(obj);
            return obj.ObjectId;
        }

        public ObjectId GetObjectId(bool createIfNotFound, Handle handle, int reserved) =>
            Objects.FirstOrDefault(o => o.Handle.Value == handle.Value && !o.IsErased)?.ObjectId ?? ObjectId.Null;

        /// <summary>Entities of both spaces, in the order they were added.</summary>
        public IEnumerable<Entity> Entities => Objects.OfType<Entity>().Where(e => !e.IsErased);

        static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        static double[] Nums(string s) => s.Split(',').Select(D).ToArray();
        static Point2d P2(string s) { var n = Nums(s); return new Point2d(n[0], n[1]); }

        /// <summary>
        /// Reads a drawing: SPACE model|paper (where the following entities go; the drawing opens in the
        /// last one named), POLYLINE layer closed|open x,y[,bulge] ..., VIEWPORT centre width height
        /// view-centre view-height. Other kinds are read by ReadCivil.
        /// </summary>
        public void ReadDrawing(string path)
        {
            var space = ModelSpaceId;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                var btr = (BlockTableRecord)space.Target;
                switch (w[0].ToUpperInvariant())
                {
                    case "SPACE":
                        space = CurrentSpaceId = w[1].ToLowerInvariant() == "paper" ? PaperSpaceId : ModelSpaceId;
                        break;
                    case "POLYLINE":
                        var pl = new Polyline { Layer = w[1], Closed = w[2] == "closed" };
                        foreach (var v in w.Skip(3)) { var n = Nums(v); pl.AddVertexAt(pl.NumberOfVertices, new Point2d(n[0], n[1]), n.Length > 2 ? n[2] : 0, 0, 0); }
                        btr.AppendEntity(pl);
                        break;
                    case "VIEWPORT":
                        var c = P2(w[1]);
                        btr.AppendEntity(new Viewport { CenterPoint = new Point3d(c.X, c.Y, 0), Width = D(w[2]), Height = D(w[3]), ViewCenter = P2(w[4]), ViewHeight = D(w[5]) });
                        break;
                    default:
                        if (!ReadCivil(w, btr)) throw new FormatException("Unknown drawing line: " + line);
                        break;
                }
            }
        }
    }
}
