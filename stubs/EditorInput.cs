// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.EditorInput. Each prompt writes its
// message to standard output and reads one line of standard input: a point as x,y, a number, a
// keyword, an entity as the number the host printed for it; an empty line takes the default; '*'
// cancels (so does the end of the input).
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, Modeless = 5027, Other = -5001, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class KeywordCollection : List<string>
    {
        public string Default { get; set; }
        /// <summary>
        /// Keeps only the global name; the host's collection also holds local and display names.
        /// </summary>
        public new void Add(string globalName) => base.Add(globalName);
    }

    public class PromptOptions
    {
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new();
        public PromptOptions(string message) { Message = message; }
    }

    public class PromptCornerOptions : PromptOptions
    {
        public Point3d BasePoint { get; set; }
        public PromptCornerOptions(string message, Point3d basePoint) : base(message) { BasePoint = basePoint; }
        internal PromptCornerOptions(string message) : base(message) { }
    }

    public sealed class PromptPointOptions : PromptCornerOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    public class PromptDoubleOptions : PromptOptions
    {
        public double DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
        public PromptDoubleOptions(string message) : base(message) { }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
    }

    public class PromptEntityOptions : PromptOptions
    {
        internal readonly List<(Type type, bool exact)> Allowed = new();
        internal string RejectMessage = "";
        public PromptEntityOptions(string message) : base(message) { }
        public void SetRejectMessage(string message) => RejectMessage = message;
        public void AddAllowedClass(Type type, bool exactMatch) => Allowed.Add((type, exactMatch));
    }

    public class PromptResult
    {
        public PromptStatus Status { get; internal set; }
        public string StringResult { get; internal set; }
    }

    public class PromptPointResult : PromptResult { public Point3d Value { get; internal set; } }
    public class PromptDoubleResult : PromptResult { public double Value { get; internal set; } }
    public class PromptEntityResult : PromptResult
    {
        public ObjectId ObjectId { get; internal set; }
    }

    public class EditorUserInteraction : IDisposable
    {
        public void End() { }
        public void Dispose() { }
    }

    public class Editor
    {
        readonly Document doc;
        internal Editor(Document doc) { this.doc = doc; }

        public void WriteMessage(string message, params object[] parameter) =>
            Console.Write(parameter.Length == 0 ? message : string.Format(message, parameter));

        /// <summary>
        /// Does nothing here, whereas the host redraws the drawing from its database.
        /// </summary>
        public void Regen() { }

        /// <summary>Writes the prompt, reads a line; null means cancelled, "" means the default.</summary>
        static string Ask(string message)
        {
            Console.Write(message.TrimStart('\n') + " ");
            var line = Console.In.ReadLine();
            Console.WriteLine(line ?? "*Cancel*");
            line = line?.Trim();
            return line == "*" ? null : line;
        }

        static bool TryNumber(string s, out double value) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));

        public PromptPointResult GetPoint(PromptPointOptions options) => ReadPoint(options);

        public PromptPointResult GetCorner(PromptCornerOptions options) => ReadPoint(options);

        static PromptPointResult ReadPoint(PromptOptions options)
        {
            while (true)
            {
                var line = Ask(options.Message);
                if (line == null) return new PromptPointResult { Status = PromptStatus.Cancel };
                if (line.Length == 0) return new PromptPointResult { Status = PromptStatus.None };
                var parts = line.Split(',');
                if (parts.Length >= 2 && parts.Length <= 3 && parts.All(p => TryNumber(p, out _)))
                {
                    var n = parts.Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                    return new PromptPointResult { Status = PromptStatus.OK, Value = new Point3d(n[0], n[1], n.Length > 2 ? n[2] : 0) };
                }
                // Typed keywords are not matched here, so a point prompt never returns
                // PromptStatus.Keyword as the host's can.
                Console.WriteLine("Point or option keyword required.");
            }
        }

        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            while (true)
            {
                var line = Ask(options.UseDefaultValue ? $"{options.Message} <{options.DefaultValue.ToString(CultureInfo.InvariantCulture)}>:" : options.Message);
                if (line == null) return new PromptDoubleResult { Status = PromptStatus.Cancel };
                if (line.Length == 0)
                    return options.UseDefaultValue ? new PromptDoubleResult { Status = PromptStatus.OK, Value = options.DefaultValue } : new PromptDoubleResult { Status = PromptStatus.None };
                if (TryNumber(line, out double value)) return new PromptDoubleResult { Status = PromptStatus.OK, Value = value };
                Console.WriteLine("Requires numeric value.");
            }
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                var line = Ask($"{options.Message} [{string.Join("/", options.Keywords)}]" + (options.Keywords.Default != null ? $" <{options.Keywords.Default}>:" : ":"));
                if (line == null) return new PromptResult { Status = PromptStatus.Cancel };
                if (line.Length == 0)
                    return options.Keywords.Default != null ? new PromptResult { Status = PromptStatus.OK, StringResult = options.Keywords.Default } : new PromptResult { Status = PromptStatus.None };
                // Only a whole keyword matches, ignoring case; the host also accepts an
                // abbreviation of the keyword.
                var keyword = options.Keywords.FirstOrDefault(k => k.Equals(line, StringComparison.OrdinalIgnoreCase));
                if (keyword != null) return new PromptResult { Status = PromptStatus.OK, StringResult = keyword };
                Console.WriteLine("Invalid option keyword.");
            }
        }

        /// <summary>Any line is an answer; an empty one is an empty string.</summary>
        public PromptResult GetString(string message)
        {
            var line = Ask(message);
            // The whole trimmed line is the answer, spaces included, whereas the host's GetString
            // ends input at a space unless spaces are allowed.
            return line == null ? new PromptResult { Status = PromptStatus.Cancel } : new PromptResult { Status = PromptStatus.OK, StringResult = line };
        }

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                var line = Ask(options.Message);
                if (line == null) return new PromptEntityResult { Status = PromptStatus.Cancel };
                if (line.Length == 0) return new PromptEntityResult { Status = PromptStatus.None };
                // An entity is chosen by typing its handle as the decimal number the host program
                // printed in brackets, not by picking on screen; an erased one is not found.
                var id = long.TryParse(line, out long n) ? doc.Database.GetObjectId(false, new Handle(n), 0) : ObjectId.Null;
                if (!(id.Target is Entity ent)) { Console.WriteLine("Nothing selected."); continue; }
                if (options.Allowed.Count > 0 && !options.Allowed.Any(a => a.exact ? ent.GetType() == a.type : a.type.IsInstanceOfType(ent)))
                {
                    Console.WriteLine(options.RejectMessage);
                    continue;
                }
                return new PromptEntityResult { Status = PromptStatus.OK, ObjectId = id };
            }
        }
    }
}
