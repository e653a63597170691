/*
 * A dialog that lists the entities passed to its constructor and lets the user pick one. On Ok it
 * builds a CL report of SlopeElementRow items, taking the headers from the tableHeader control and
 * the rows from CivilUtils.GetSlopeElementRows for the selected entity cast as a Civil 3D Profile.
 * The report is saved and its result shown. Loaded sets the title and selects the first entity.
 */
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Controller.Reports.CL;
using Nameless.TelriTec.Reports.Core.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Nameless.TelriTec.Reports.Core.View.Windows
{
    /// <summary>
    /// Lógica de interacción para SlopeElementRowView.xaml
    /// </summary>
    public partial class SlopeElementRowView : Window
    {
        IEnumerable<EntityNameItem> Entities;

        public SlopeElementRowView(IEnumerable<EntityNameItem> entities)
        {
            this.Entities = entities;
            InitializeComponent();
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // Buttons are told apart by their Content text; any button other than "Ok" sets
            // DialogResult to false, and both paths close the window.
            if ((sender as Button).Content.ToString() == "Ok")
            {
                var builder = new CLReportBuilder<SlopeElementRow>(typeof(SlopeElementsController))
                {
                    CreateHeaders = () => tableHeader.Data,
                    GetReportData = (data) =>
                    {
                        // The as cast gives null when the entity is not a Profile.
                        return CivilUtils.GetSlopeElementRows(data as Autodesk.Civil.DatabaseServices.Profile);
                    }
                };

                // With nothing selected no report is built, yet the window still closes.
                if (this.listOfProfiles.SelectedIndex != -1)
                {
                    builder.CreateReport((this.listOfProfiles.SelectedItem as EntityNameItem).Entity);
                    // Save reports its outcome and hands back the path and file name, which
                    // ShowReportResult presents to the user.
                    var building = builder.Save(out string path, out string filename);
                    ReportUtils.ShowReportResult(this, building, path, filename);
                }
            }
            else
            {
                this.DialogResult = false;
            }
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tableHeader.ReportTitle = "ELEMENTOS DE LA RASANTE";
            foreach (var entity in Entities)
            {
                this.listOfProfiles.Items.Add(entity);
            }
            if (this.listOfProfiles.Items.Count > 0)
            {
                this.listOfProfiles.SelectedIndex = 0;
            }
        }
    }
}
