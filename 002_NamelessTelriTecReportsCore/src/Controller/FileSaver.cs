using Microsoft.Win32;
using System;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    /// <summary>
    /// Asks where to save, then hands the chosen name and the saving parameters to the writer.
    /// </summary>
    public class FileSaver
    {
        private readonly Action<string, object[]> Writer;
        private readonly string[] Extensions;

        public FileSaver(Action<string, object[]> writer, string[] ext)
        {
            Writer = writer;
            Extensions = ext;
        }

        public bool Save(string category, string title, object[] savingParameters)
        {
            var dialog = new SaveFileDialog { Filter = Extensions.FormatFileFilter(category), Title = title };
            if (dialog.ShowDialog() != true)
                return false;
            Writer(dialog.FileName, savingParameters);
            return true;
        }
    }
}
