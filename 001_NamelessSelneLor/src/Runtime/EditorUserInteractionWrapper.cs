/*
 * Wraps a delegate in the editor's user-interaction scope for a given control. The void variant
 * passes an Action through the generic wrapper, which is typed with an object result that is
 * always null.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System;

namespace Nameless.SelneLor.Runtime
{
    /// <summary>
    /// Runs prompts from a modal dialog: the dialog steps aside while func runs, then comes back.
    /// </summary>
    public class EditorUserInteractionWrapper<TIn, TOut>
    {
        private readonly System.Windows.Forms.Control Ctrl;
        private readonly Func<TIn[], TOut> Func;

        public EditorUserInteractionWrapper(System.Windows.Forms.Control ctrl, Func<TIn[], TOut> func)
        {
            Ctrl = ctrl;
            Func = func;
        }

        public TOut Run(params TIn[] data)
        {
            // The editor of the document that is active when Run is called.
            Editor ed = Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (EditorUserInteraction ui = ed.StartUserInteraction(Ctrl))
            {
                TOut result = Func(data);
                // End is reached only when Func returns; if Func throws, only the using block's
                // Dispose runs on the way out.
                ui.End();
                return result;
            }
        }
    }

    public class EditorUserInteractionVoidWrapper<T>
    {
        private readonly EditorUserInteractionWrapper<T, object> Wrapper;

        public EditorUserInteractionVoidWrapper(System.Windows.Forms.Control ctrl, Action<T[]> action)
        {
            Wrapper = new EditorUserInteractionWrapper<T, object>(ctrl, data => { action(data); return null; });
        }

        public void Run(params T[] data) => Wrapper.Run(data);
    }
}
