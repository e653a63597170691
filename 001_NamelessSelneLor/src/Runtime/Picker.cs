using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Nameless.SelneLor.Resources;
using System;

namespace Nameless.SelneLor.Runtime
{
    /// <summary>
    /// Prompts on the active document's command line. Every method returns false when the prompt is
    /// cancelled or answered with nothing.
    /// </summary>
    public class Picker
    {
        private readonly string Message;

        public Picker(string message) : this(message, true) { }

        /// <summary>
        /// newLine starts the prompt on a new line of the command line.
        /// </summary>
        public Picker(string message, bool newLine)
        {
            Message = newLine ? "\n" + message : message;
        }

        private static Editor Ed => Core.Application.DocumentManager.MdiActiveDocument.Editor;

        public bool Point(out Point3d pt) => Picked(Ed.GetPoint(new PromptPointOptions(Message)), out pt);

        /// <summary>
        /// The opposite corner of a rectangle that starts at basePoint.
        /// </summary>
        public bool Point(Point3d basePoint, out Point3d pt, string message) => Picked(Ed.GetCorner(new PromptCornerOptions("\n" + message, basePoint)), out pt);

        private static bool Picked(PromptPointResult res, out Point3d pt)
        {
            pt = res.Value;
            return res.Status == PromptStatus.OK;
        }

        public bool DoubleNumber(out double value, string message, double defaultValue)
        {
            var res = Ed.GetDouble(new PromptDoubleOptions("\n" + message) { DefaultValue = defaultValue, UseDefaultValue = true });
            value = res.Value;
            return res.Status == PromptStatus.OK;
        }

        /// <summary>
        /// The first keyword is the default.
        /// </summary>
        public bool KeyWords(out string keyWord, string keyWord1, string keyWord2, string message)
        {
            var opt = new PromptKeywordOptions("\n" + message);
            opt.Keywords.Add(keyWord1);
            opt.Keywords.Add(keyWord2);
            opt.Keywords.Default = keyWord1;
            var res = Ed.GetKeywords(opt);
            keyWord = res.StringResult;
            return res.Status == PromptStatus.OK;
        }

        /// <summary>
        /// Only entities of the allowed types (or derived from them) are accepted.
        /// </summary>
        public bool Entity(Type[] allowed, out Entity ent)
        {
            ent = null;
            var opt = new PromptEntityOptions(Message);
            opt.SetRejectMessage("\n" + Notices.EntityRejected);
            foreach (var type in allowed) opt.AddAllowedClass(type, false);

            var res = Ed.GetEntity(opt);
            if (res.Status != PromptStatus.OK) return false;

            using (Transaction tr = res.ObjectId.Database.TransactionManager.StartTransaction())
            {
                ent = tr.GetObject(res.ObjectId, OpenMode.ForRead) as Entity;
                tr.Commit();
            }
            return ent != null;
        }
    }

    public static class PickerExtensions
    {
        /// <summary>
        /// Point with a ref argument (C# allows no out and ref overloads side by side): pt keeps
        /// its value when the prompt is cancelled.
        /// </summary>
        public static bool Point(this Picker picker, ref Point3d pt)
        {
            if (!picker.Point(out Point3d picked)) return false;
            pt = picked;
            return true;
        }
    }
}
