/*
 * All the work happens in the constructor, inside one transaction. It looks the layer up by name,
 * adds it if it is absent, then makes it current. The instance keeps no state.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Nameless.SelneLor.Control.Transactions;

namespace Nameless.SelneLor.Model
{
    /// <summary>
    /// Makes the layer current, creating it with the colour index when the drawing lacks it.
    /// </summary>
    public class AutoCADLayer
    {
        public AutoCADLayer(string name, short color)
        {
            new TransactionWrapper<object, ObjectId>((doc, tr, input) =>
            {
                var db = doc.Database;
                var lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                // Has guards the indexer, so it is read only when the name exists.
                ObjectId id = lt.Has(name) ? lt[name] : ObjectId.Null;
                if (id.IsNull)
                {
                    // The table was opened for read, so it must be upgraded before Add.
                    lt.UpgradeOpen();
                    var ltr = new LayerTableRecord { Name = name, Color = Color.FromColorIndex(ColorMethod.ByAci, color) };
                    id = lt.Add(ltr);
                    // The transaction owns the new record, so an abort discards it along with the
                    // rest.
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                // An existing layer keeps its own colour; color applies only to a new one.
                db.Clayer = id;
                return id;
            }).Run();
        }
    }
}
