// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.Runtime.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }
        /// <summary>
        /// Only the global name is kept; the host's attribute also takes a group name and command
        /// flags.
        /// </summary>
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}
