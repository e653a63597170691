/*
 * Runs a delegate inside one transaction. TransactionVoidWrapper handles actions with no result by
 * passing them through the generic wrapper, typed with an object result that is always null.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Nameless.SelneLor.Control.Transactions
{
    /// <summary>
    /// Runs an action in a transaction of the active document: it commits when the action returns
    /// and aborts when it throws.
    /// </summary>
    public class TransactionWrapper<TIn, TOut>
    {
        public delegate TOut ActionTransaction(Document doc, Transaction tr, params TIn[] input);

        private readonly ActionTransaction Action;

        public TransactionWrapper(ActionTransaction action)
        {
            Action = action;
        }

        public TOut Run(params TIn[] input)
        {
            // The active document is read on each Run, so a wrapper built once acts on whichever
            // drawing is active when it runs.
            Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    TOut result = Action(doc, tr, input);
                    // Commit follows the action, so a change cut short by an exception is never
                    // committed.
                    tr.Commit();
                    return result;
                }
                catch
                {
                    tr.Abort();
                    // A bare throw keeps the original stack trace, and the using block then
                    // disposes the transaction.
                    throw;
                }
            }
        }
    }

    public class TransactionVoidWrapper<T>
    {
        public delegate void ActionTransaction(Document doc, Transaction tr, params T[] input);

        private readonly TransactionWrapper<T, object> Wrapper;

        public TransactionVoidWrapper(ActionTransaction action)
        {
            // The lambda returns null to fill the object result, which Run below drops.
            Wrapper = new TransactionWrapper<T, object>((doc, tr, input) => { action(doc, tr, input); return null; });
        }

        public void Run(params T[] input) => Wrapper.Run(input);
    }
}
