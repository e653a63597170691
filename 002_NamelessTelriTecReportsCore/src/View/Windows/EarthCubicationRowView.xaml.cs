/*
 * Dialog for the Chile earth-cubication report. It lists corridors, alignments and sample line
 * groups, and refills the materials and mass-haul lists from per-group dictionaries whenever the
 * group selection changes. On OK, a CLReportBuilder takes its headers from the header control and
 * its rows from CivilUtils, using the selected group, alignment and material. The report is then
 * saved, and the result is shown.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Nameless.TelriTec.Reports.Core.View.Windows
{
  /// <summary>
  /// Interaction logic for EarthCubicationRowView.xaml
  /// </summary>
  public partial class EarthCubicationRowView : Window
  {
    /// <summary>
    /// These collections are filled by the caller and only read here, in Window_Loaded and on
    /// selection changes.
    /// </summary>
    private IEnumerable<EntityNameItem> Entities;
    private IEnumerable<EntityNameItem> Alignments;
    private IEnumerable<EntityNameItem> SampleLinesGroups;
    /// <summary>
    /// Material names for each sample line group, keyed by the group entity's ObjectId.
    /// </summary>
    private Dictionary<ObjectId, string[]> MaterialList;
    /// <summary>
    /// Mass-haul view items for each sample line group, keyed by the same group ObjectId.
    /// </summary>
    private Dictionary<ObjectId, EntityNameItem[]> MassHaulViews;

    /// <summary>
    /// Fields are assigned before InitializeComponent, so selection events raised while the XAML
    /// loads can already read the dictionaries.
    /// </summary>
    public EarthCubicationRowView(
      IEnumerable<EntityNameItem> entities,
      IOrderedEnumerable<EntityNameItem> alignments, 
      IEnumerable<EntityNameItem> smpLineGrps, 
      Dictionary<ObjectId, string[]> materialList,
      Dictionary<ObjectId,EntityNameItem[]> massHauls)
    {
      Alignments = alignments;
      SampleLinesGroups = smpLineGrps;
      MaterialList = materialList;
      MassHaulViews = massHauls;
      Entities = entities;
      InitializeComponent();
    }

    /// <summary>
    /// Builds and saves the report only when all three required lists have a selection; the window
    /// closes either way.
    /// </summary>
    private async void Button_Click(object sender, RoutedEventArgs e)
    {
      if ((sender as System.Windows.Controls.Button).Content.ToString() == "Ok")
      {
        string newFileName, result;
        var report = new CLReportBuilder<EarthCubicationRow>(typeof(EarthCubicationController));
        report.CreateHeaders = () =>
        {
          return tableHeader.Data;
        };
        // The data object is the array created below, so its order is fixed: 0 is the group item,
        // 1 is the Alignment entity and 2 is the material name.
        report.GetReportData = (data) =>
        {
          object[] array = data as object[];
          return CivilUtils.GetEarthCubicationRows(array[0] as EntityNameItem, array[1] as Alignment, array[2] as string);
        };

        // If any of the three lists has no selection, nothing is built, and the window still
        // closes.
        if (listOfAlignments.SelectedIndex != -1 && listOfMaterials.SelectedIndex != -1 && listOfLineGroups.SelectedIndex != -1)
        {
          var sampleLineGroupItem = listOfLineGroups.SelectedItem as EntityNameItem;
          // The material can be the "Ninguno" placeholder when the group has no materials; it is
          // passed on unchanged.
          string materialName = listOfMaterials.SelectedItem as string;
          report.CreateReport(new object[] {
           sampleLineGroupItem,
           (listOfAlignments.SelectedItem as EntityNameItem).Entity,
            materialName
          });
          ReportUtils.ShowReportResult(this, report.Save(out newFileName, out result), newFileName, result);
        }
      }
      else
        DialogResult = false;
      Close();
    }
        
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // Sets the default title on the header control before the lists are filled.
      tableHeader.ReportTitle = "CUBICACIÓN DE TIERRAS";

      foreach (var item in Entities)
        listOfCorridors.Items.Add(item);

      foreach (var item in Alignments)
        listOfAlignments.Items.Add(item);

      foreach (var item in SampleLinesGroups)
        listOfLineGroups.Items.Add(item);

      // Selecting the first group here raises listOfLineGroups_SelectionChanged, which fills the
      // materials and mass hauls for that group.
      if (listOfCorridors.Items.Count > 0)
        listOfCorridors.SelectedIndex = 0;

      if (listOfAlignments.Items.Count > 0)
        listOfAlignments.SelectedIndex = 0;

      if (listOfLineGroups.Items.Count > 0)
        listOfLineGroups.SelectedIndex = 0;
    }

    

    /// <summary>
    /// Clears both dependent lists, then refills them from the dictionaries; a missing key or no
    /// selection adds a single "Ninguno" entry instead.
    /// </summary>
    private void listOfLineGroups_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      listOfMaterials.Items.Clear();
      listOfMassHaul.Items.Clear();
      if (listOfLineGroups.SelectedIndex != -1)
      {
        EntityNameItem sampleLineGrp = listOfLineGroups.SelectedItem as EntityNameItem;
        // If a group has no entry in MaterialList, the lookup is skipped, so a missing key adds
        // the placeholder and throws no exception.
        if (MaterialList.ContainsKey(sampleLineGrp.Entity.Id))
          MaterialList[sampleLineGrp.Entity.Id].ToList().ForEach(x =>
          {
            listOfMaterials.Items.Add(x);
          });
        else
          listOfMaterials.Items.Add("Ninguno");

        if (MassHaulViews.ContainsKey(sampleLineGrp.Entity.Id))
          MassHaulViews[sampleLineGrp.Entity.Id].ToList().ForEach(x =>
          {
            listOfMassHaul.Items.Add(x);
          });
        else
          listOfMassHaul.Items.Add("Ninguno");
      }
      else
      {
        listOfMaterials.Items.Add("Ninguno");
        listOfMassHaul.Items.Add("Ninguno");
      }
      // Each branch leaves at least one item in both lists, so index 0 always exists here.
      listOfMaterials.SelectedIndex = 0;
      listOfMassHaul.SelectedIndex = 0;
    }
  }
}
