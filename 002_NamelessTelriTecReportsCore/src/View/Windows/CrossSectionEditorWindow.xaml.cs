/*
 * Cross-section editor window over a table control. It opens CSV or VF files through a parser,
 * fills the table asynchronously, saves the table's civil report as text lines, and adds or
 * removes station and distance rows. Each handler does nothing while table.ProgressVisibility is
 * true, so edits and file actions wait for a fill to finish.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Model;
using Nameless.TelriTec.Reports.Core.Assets;
using Nameless.TelriTec.Reports.Core.View.Controls;
using System.Windows.Interop;
using System;

namespace Nameless.TelriTec.Reports.Core.View.Windows
{
  /// <summary>
  /// Interaction logic for CrossSectionEditorWindow.xaml
  /// </summary>
  public partial class CrossSectionEditorWindow : Window
  {
    public CrossSectionEditorWindow()
    {
      InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      Title = Strings.TITLE_CROSS;
      btn_add_distance.ToolTip = Strings.TIP_ADD_DIST;
      btn_add_station.ToolTip = Strings.TIP_ADD_STATION;
      btn_open.ToolTip = Strings.TIP_OPEN_FILE;
      btn_remove.ToolTip = Strings.TIP_REMOVE;
      btn_save.ToolTip = Strings.TIP_SAVE_FILE;
    }

    private async void btn_open_Click(object sender, RoutedEventArgs e)
    {
      // Skip while the table shows progress, so a new load cannot start over a fill that is still
      // running.
      if (table.ProgressVisibility)
        return;
      try
      {
        var pick = new FilePicker(new string[] { "CSV", "VF" });
        if (pick.PickPath(Strings.CAT_CROSS_SECTION, Strings.TITLE_CROSS, out string path))
        {
          var fileInfo = new FileInfo(path);
          List<VFEntry> fileContent = null;
          IVFParsable parser = null;
          // The uppercase extension is tested for "VF" before "CSV", so ".vf" and ".csv" choose
          // different parsers; any other extension leaves parser null, and the file is silently
          // ignored.
          if (fileInfo.Extension.ToUpper().Contains("VF"))
          {
            parser = new VFParser(path);
          }
          else if (fileInfo.Extension.ToUpper().Contains("CSV"))
          {
            parser = new CSVVFParser(path);
          }
          if (parser != null)
          {
            parser.Parse();
            fileContent = parser.Content;
            // Parse runs synchronously; only the table fill is awaited.
            await table.Fill(fileContent);
          }
        }
      }
      catch (System.Exception ex)
      {
        // Parser and fill errors are shown as a message box instead of escaping the async void
        // handler.
        MessageBox.Show(ex.Message, Strings.TITLE_CROSS, MessageBoxButton.OK);
      }
    }

    private async void btn_save_Click(object sender, RoutedEventArgs e)
    {
      if (table.ProgressVisibility)
        return;
      try
      {
        // The save callback receives the object array passed to Save below, so index 0 must be the
        // CrossSectionTable; each report row's ToString becomes one line of the TXT file.
        var saver = new FileSaver((filename, savingParameters) =>
        {
          var crossTable = savingParameters[0] as CrossSectionTable;
          string[] reportLines = crossTable.CivilReport().Select(x => x.ToString()).ToArray();
          System.IO.File.WriteAllLines(filename, reportLines);
        }, new string[] { "TXT" });

        saver.Save(Strings.CAT_CROSS_SECTION, Strings.TITLE_CROSS, new object[] {
            table
          });
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.Message, Strings.TITLE_CROSS, MessageBoxButton.OK);
      }
    }

    private async void btn_add_station_Click(object sender, RoutedEventArgs e)
    {
      if (table.ProgressVisibility)
        return;
      // A new station is created with zero values and copies the last row's orientation, or uses
      // false when the table is empty.
      table.Add(ReportUtils.CreateStation(0,0,0,table.Last != null ? table.Last.LeftOrientation : false, 0));
    }

    private async void btn_add_distance_Click(object sender, RoutedEventArgs e)
    {
      if (table.ProgressVisibility)
        return;
      // AddDistance builds on table.Last, so nothing is added until at least one row exists.
      if (table.List.Items.Count > 0)
      {
        table.Add( ReportUtils.AddDistance(table.Last, 0, table.Last.LeftOrientation,0));
      }
    }
    private async void btn_remove_Click(object sender, RoutedEventArgs e)
    {
      if (table.ProgressVisibility)
        return;
      // Removes the last row.
      table.Pop();
    }
  }
}
