/*
 * Dialog for the Chile straight/curve report. It lists the given alignment items and preselects
 * the first. On OK, a CLReportBuilder for RectaCurvaRow takes its headers from the header control.
 * It takes its rows from CivilUtils.GetRectaCurvaRows for the chosen alignment entity, saves the
 * report and shows the outcome. Any other button sets the dialog result to false. Both paths close
 * the window.
 */
using Autodesk.Civil.DatabaseServices;
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Model;
using System.Collections.Generic;
using System.Windows;

namespace Nameless.TelriTec.Reports.Core.View.Windows
{
  /// <summary>
  /// Interaction logic for RectaCurvaRowView.xaml
  /// </summary>
  public partial class RectaCurvaRowView : Window
  {
    private IEnumerable<EntityNameItem> Entities;

    public RectaCurvaRowView(
      IEnumerable<EntityNameItem> entities)
    {
      Entities = entities;
      InitializeComponent();
    }

    private async void Button_Click(object sender, RoutedEventArgs e)
    {
      if ((sender as System.Windows.Controls.Button).Content.ToString() == "Ok")
      {
        string newFileName, result;
        // The controller type tells the builder how to handle the RectaCurvaRow rows.
        var report = new CLReportBuilder<RectaCurvaRow>(typeof(Controller.Reports.CL.RectasCurvasController));
        report.CreateHeaders = () =>
        {
          return tableHeader.Data;
        };
        report.GetReportData = (data) =>
        {
          // The data here is the alignment entity passed to CreateReport below; anything other
          // than an Alignment arrives as null.
          return CivilUtils.GetRectaCurvaRows(data as Alignment);
        };
 
        // With no alignment selected, nothing is built, and the window simply closes.
        if (listOfAlignments.SelectedIndex != -1 )
        {
          var alignmentItem = listOfAlignments.SelectedItem as EntityNameItem;

          report.CreateReport(alignmentItem.Entity);
          ReportUtils.ShowReportResult(this, report.Save(out newFileName, out result), newFileName, result);
        }
      }
      else
        DialogResult = false;
      Close();
    }
        
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      foreach (var item in Entities)
        listOfAlignments.Items.Add(item);

      // Preselect the first alignment so OK works without a click.
      if (listOfAlignments.Items.Count > 0)
        listOfAlignments.SelectedIndex = 0;
    }
  }
}
