/*
 * A WPF header control whose labelled fields (A Dm, Dm, month, year, road, sector, report type)
 * are read and written together as one CLReportHeaders value through Data. The ReportTitle
 * dependency property copies each new value into the report_Header text box, so the title can be
 * set from code or XAML. On Loaded the labels get their text from Strings, the month combo is
 * filled from a comma-separated list and set to the current month, and the year combo gets a range
 * of years around the current one. Reading Data needs both combos to have a selection, which the
 * Loaded handler provides.
 */
using Nameless.TelriTec.Reports.Core.Assets;
using Nameless.TelriTec.Reports.Core.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Nameless.TelriTec.Reports.Core.View.Controls
{
    /// <summary>
    /// Lógica de interacción para CLTableHeader.xaml
    /// </summary>
    public partial class CLTableHeader : UserControl
    {
        /// <summary>
        /// The default value is null, and the change callback writes each new value into
        /// report_Header.
        /// </summary>
        public static DependencyProperty ReportTitleProperty = DependencyProperty.Register(
            "ReportTitle", typeof(string), typeof(CLTableHeader),
            new FrameworkPropertyMetadata(
                null, FrameworkPropertyMetadataOptions.AffectsRender, 
                new PropertyChangedCallback(ReportTitle_Changed)));

        /// <summary>
        /// Reading this builds a fresh CLReportHeaders each time, so changes to the returned object
        /// do not reach the control.
        /// </summary>
        public CLReportHeaders Data
        {
            get
            {
                return new CLReportHeaders
                {
                    ADm = this.txt_ADm.Text,
                    Dm = this.txt_Dm.Text,
                    Month = this.cbo_month.SelectedItem.ToString(),
                    ReportType = this.report_Header.Text,
                    Road = this.txt_road.Text,
                    Sector = this.txt_sector.Text,
                    Year = (int)this.cbo_year.SelectedItem
                };
            }
            set
            {
                this.txt_ADm.Text = value.ADm;
                this.txt_Dm.Text = value.Dm;
                // IndexOf returns -1 when the month text is not among the items, and index -1
                // leaves the combo with no selection.
                this.cbo_month.SelectedIndex = this.cbo_month.Items.IndexOf(value.Month);
                this.report_Header.Text = value.ReportType;
                this.txt_road.Text = value.Road;
                this.txt_sector.Text = value.Sector;
                // The items are boxed ints, so IndexOf matches by value equality on the year
                // number.
                this.cbo_year.SelectedIndex = this.cbo_year.Items.IndexOf(value.Year);
            }
        }

        public string ReportTitle
        {
            get 
            { 
                return (string)this.GetValue(ReportTitleProperty); 
            }
            set
            {
                SetValue(ReportTitleProperty, value);
            }
        }

        private static void ReportTitle_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as CLTableHeader).report_Header.Text = e.NewValue.ToString();
        }

        public CLTableHeader()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.tag_ADm.Text = Strings.TAG_ADM;
            this.tag_Dm.Text = Strings.TAG_DM;
            this.tag_Month.Text = Strings.TAG_MONTH;
            this.tag_road.Text = Strings.TAG_ROAD;
            this.tag_sector.Text = Strings.TAG_SECTOR;
            this.tag_year.Text = Strings.TAG_YEAR;

            foreach (var item in Strings.LIST_MONTH.Split(','))
            {
                this.cbo_month.Items.Add(item);
            }

            // DateTime.Month runs from 1 to 12 and the index is zero-based, so month 3 selects the
            // third item (index 2).
            this.cbo_month.SelectedIndex = (DateTime.Now.Month - 1);
            int thisYear = DateTime.Now.Year;
            // With i running from -10 to 14 the combo gets 25 years in descending order: for a
            // current year Y, from Y+10 down to Y-14.
            for (int i = -10; i < 15; i++)
            {
                this.cbo_year.Items.Add(thisYear - i);
            }
            this.cbo_year.SelectedIndex = this.cbo_year.Items.IndexOf(thisYear);
        }
    }
}
