using Microsoft.Win32;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    /// <summary>
    /// Asks for an existing file of one of the extensions (without the dot).
    /// </summary>
    public class FilePicker
    {
        private readonly string[] Extensions;

        public FilePicker(string[] ext)
        {
            Extensions = ext;
        }

        public bool PickPath(string category, string title, out string path)
        {
            var dialog = new OpenFileDialog { Filter = Extensions.FormatFileFilter(category), Title = title, CheckFileExists = true };
            path = dialog.ShowDialog() == true ? dialog.FileName : null;
            return path != null;
        }
    }
}
