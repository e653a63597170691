/*
 * Modal dialog that sets the report title on its embedded header control and then exposes the
 * headers the user entered through Data; the OK button's caption decides the dialog result.
 */
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Model;
using System.Windows;
using System.Windows.Controls;

namespace Nameless.TelriTec.Reports.Core.View.Windows
{
  /// <summary>
  /// Lógica de interacción para CLTablePickerWindow.xaml
  /// </summary>
  public partial class CLTablePickerWindow : Window
  {
    /// <summary>
    /// Read the headers from the embedded control; they hold whatever the user typed while the
    /// dialog was open.
    /// </summary>
    public CLReportHeaders Data { get => tableHeaders.Data; }
    
    public CLTablePickerWindow(string reportTitle)
    {
      InitializeComponent();
      tableHeaders.ReportTitle = reportTitle;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      // The button is identified by its caption, so renaming "Ok" in the XAML makes every button
      // cancel.
      if ((sender as Button).Content.ToString() == "Ok")
        DialogResult = true;
      else
        DialogResult = false;
      Close();
    }
  }
}
