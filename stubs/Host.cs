// Stand-in for the host program (AutoCAD): a short command line. mono acad.exe <plug-in.dll> [<drawing.txt>]
// loads the drawing, prints each entity with its number, then reads command names from standard
// input and runs the [CommandMethod] of that name; after each command it prints what it added (+)
// and what it changed (~).
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Autodesk.AutoCAD.Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono acad.exe <plug-in.dll> [<drawing.txt>]");
                return 2;
            }
            Run(Assembly.LoadFrom(Path.GetFullPath(args[0])), args.Length > 1 ? args[1] : null);
            return 0;
        }

        /// <summary>The method's command names; none for a method whose signature can't be loaded here.</summary>
        static IEnumerable<string> CommandNames(MethodInfo m)
        {
            try { return m.GetCustomAttributes<CommandMethodAttribute>().Select(a => a.GlobalName).ToList(); }
            catch (FileNotFoundException) { return Enumerable.Empty<string>(); }
        }

        /// <summary>Opens the drawing (a new one when null), lists it, then runs commands until the input ends.</summary>
        public static void Run(Assembly plugin, string drawing)
        {
            var doc = drawing == null ? Application.DocumentManager.Add(null) : Application.DocumentManager.Open(drawing);
            var db = doc.Database;
            Console.WriteLine($"Drawing: {doc.Name} ({(db.TileMode ? "model" : "paper")} space)");
            foreach (var e in db.Entities) Console.WriteLine($"[{e.Handle.Value}] {e.Describe()}");

            Type[] types;
            try { types = plugin.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); } // e.g. WPF windows under Mono
            var commands = types.SelectMany(t => t.GetMethods())
                .SelectMany(m => CommandNames(m).Select(name => (GlobalName: name, m)))
                .ToDictionary(c => c.GlobalName.ToUpperInvariant(), c => c.m);
            var instances = new Dictionary<Type, object>();

            string line;
            while (true)
            {
                Console.Write("Command: ");
                if ((line = Console.In.ReadLine()) == null) break;
                line = line.Trim();
                Console.WriteLine(line);
                if (line.Length == 0) continue;
                if (!commands.TryGetValue(line.ToUpperInvariant(), out var method))
                {
                    Console.WriteLine($"Unknown command \"{line.ToUpperInvariant()}\".  Press F1 for help.");
                    continue;
                }
                var before = new HashSet<Entity>(db.Entities);
                db.Changed.Clear();
                try
                {
                    object target = null;
                    if (!method.IsStatic && !instances.TryGetValue(method.DeclaringType, out target))
                        instances[method.DeclaringType] = target = Activator.CreateInstance(method.DeclaringType);
                    method.Invoke(target, null);
                }
                catch (System.Exception ex)
                {
                    while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                    Console.WriteLine($"\n{ex.GetType().Name}: {ex.Message}");
                }
                Console.WriteLine();
                foreach (var e in db.Entities.Where(e => !before.Contains(e))) Console.WriteLine($"+ [{e.Handle.Value}] {e.Describe()}");
                foreach (var e in db.Entities.Where(e => before.Contains(e) && db.Changed.Contains(e))) Console.WriteLine($"~ [{e.Handle.Value}] {e.Describe()}");
            }
        }
    }
}
