using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Nameless.SelneLor.Control.Transactions
{
    public static class DrawerTransactions
    {
        /// <summary>
        /// Appends the entities to the current space and returns their ids.
        /// </summary>
        public static ObjectIdCollection DrawEntityTransaction(Document doc, Transaction tr, params Entity[] ents)
        {
            var ids = new ObjectIdCollection();
            var space = tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
            foreach (Entity ent in ents)
            {
                ids.Add(space.AppendEntity(ent));
                tr.AddNewlyCreatedDBObject(ent, true);
            }
            return ids;
        }

        /// <summary>
        /// Labels each vertex with its number in travel order. input: the polyline, the first number,
        /// the direction (true = forward), the start vertex index and the text height. The labels take
        /// the current layer.
        /// </summary>
        public static void DrawPolylineVertices(Document doc, Transaction tr, params object[] input)
        {
            var pl = (Polyline)input[0];
            var startNumber = (int)input[1];
            var indices = GetPolylineVerticesInOrder(pl, (int)input[3], (bool)input[2]);
            var height = (double)input[4];

            var labels = new Entity[indices.Length];
            for (int i = 0; i < indices.Length; i++)
            {
                var text = new DBText { Position = pl.GetPoint3dAt(indices[i]), Height = height, TextString = (startNumber + i).ToString() };
                text.SetDatabaseDefaults();
                labels[i] = text;
            }
            DrawEntityTransaction(doc, tr, labels);
        }

        /// <summary>
        /// The vertex indices from startIndex round the polyline, forward or backward. Example: 4
        /// vertices from 2 give 2, 3, 0, 1 forward and 2, 1, 0, 3 backward.
        /// </summary>
        public static int[] GetPolylineVerticesInOrder(Polyline pl, int startIndex, bool isNextDirection)
        {
            int n = pl.NumberOfVertices;
            var indices = new int[n];
            for (int i = 0; i < n; i++)
                indices[i] = isNextDirection ? (startIndex + i) % n : (startIndex - i + n) % n;
            return indices;
        }
    }
}
