using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the stand-in host in-process: the commands and prompt answers are the input lines, and
    /// what the host printed comes back.
    /// </summary>
    public static class HostSession
    {
        public static string Stubs => Path.Combine(Root, "stubs");
        static string Root
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Directory.Build.props"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string Run(Assembly plugin, string drawing, params string[] lines)
        {
            var output = new StringWriter();
            var stdout = Console.Out;
            var stdin = Console.In;
            Console.SetOut(output);
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            try
            {
                Autodesk.AutoCAD.Host.Program.Run(plugin, drawing == null ? null : Path.Combine(Stubs, drawing));
            }
            finally
            {
                Console.SetOut(stdout);
                Console.SetIn(stdin);
            }
            return output.ToString();
        }

        /// <summary>
        /// Plays the user at a modal dialog: each time a dialog of that type is up, up to times, script
        /// runs against it (clicking its buttons); any message box shown meanwhile is read into
        /// messages and closed.
        /// </summary>
        public static void OnDialog<T>(Action<T> script, System.Collections.Generic.List<string> messages, int times = 1) where T : Form
        {
            T last = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                    return;
                }
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null || dialog == last) return;
                last = dialog;
                script(dialog);
                if (--times == 0) Application.Idle -= idle;
            };
            Application.Idle += idle;
        }

        public static void Press(this Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }
}
