// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.ApplicationServices(.Core). One document
// at a time; ShowModalDialog shows the form modally; StartUserInteraction is the editor's extension.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        internal Document(Database db, string name) { Database = db; Name = name; Editor = new Editor(this); }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; private set; }

        /// <summary>Opens a drawing in the stand-in's text format and makes it the active document.</summary>
        public Document Open(string fileName)
        {
            var db = new Database();
            HostApplicationServices.WorkingDatabase = db;
            db.ReadDrawing(fileName);
            return MdiActiveDocument = new Document(db, fileName);
        }

        /// <summary>A new, empty drawing, made the active document.</summary>
        public Document Add(string templateFileName)
        {
            var db = new Database();
            HostApplicationServices.WorkingDatabase = db;
            return MdiActiveDocument = new Document(db, "Drawing1.dwg");
        }
    }

    public static class EditorExtension
    {
        /// <summary>The host hides the modal dialog while the prompts run; here the window stays.</summary>
        public static EditorUserInteraction StartUserInteraction(this Editor editor, Control modalForm) => new EditorUserInteraction();
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static DialogResult ShowModalDialog(Form formToShow) => formToShow.ShowDialog();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
