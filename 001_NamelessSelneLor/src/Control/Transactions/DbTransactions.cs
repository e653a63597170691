/*
 * Holds database checks whose signature fits TransactionWrapper's delegate with object input and
 * bool result, so each can run inside one wrapped transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Nameless.SelneLor.Control.Transactions
{
    public static class DbTransactions
    {
        /// <summary>
        /// True when the current space is model space.
        /// </summary>
        public static bool CheckModelSpace(Document doc, Transaction tr, params object[] input)
        {
            var bt = tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            // Compares record ids, not names; the block table is opened only to look up the model
            // space record's id.
            return doc.Database.CurrentSpaceId == bt[BlockTableRecord.ModelSpace];
        }
    }
}
