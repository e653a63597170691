/*
 * A WPF control that wraps a ListView of VFEntry rows and shows a progress area while the rows
 * load. Fill clears the list, records how many entries to expect and queues one
 * background-priority dispatcher call per entry. Each of these calls Add, which numbers the row by
 * position and advances the progress text, and the area is hidden once the count is reached. Last
 * and Pop work on the final row, returning its Parent when it has one. CivilReport turns every row
 * into a station/offset/elevation triple. Loaded hands the ListView to OffsetRow and StationRow
 * and sets the column header text.
 */
using Nameless.TelriTec.Reports.Core.Assets;
using Nameless.TelriTec.Reports.Core.Model;
using Nameless.TelriTec.Reports.Core.View.UIController;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Nameless.TelriTec.Reports.Core.View.Controls
{
    /// <summary>
    /// Lógica de interacción para CrossSectionTable.xaml
    /// </summary>
    public partial class CrossSectionTable : UserControl
    {
        /// <summary>
        /// Holds the value Pop last returned, which is the removed row's Parent when that row had
        /// one.
        /// </summary>
        public VFEntry Popped;

        public bool ProgressVisibility
        {
            get
            {
                return this.progress_area.Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                // Hidden rather than Collapsed, so the area keeps its layout space while
                // invisible.
                if (value) this.progress_area.Visibility = System.Windows.Visibility.Visible;
                else this.progress_area.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public ListView List
        {
            get
            {
                return this.table;
            }
        }

        public VFEntry Last
        {
            get
            {
                if (this.table.Items.Count > 0)
                {
                    var ultimo = this.table.Items[this.table.Items.Count - 1] as VFEntry;
                    // A trailing child row yields its Parent, so callers get the owning entry
                    // rather than the child row.
                    return ultimo.Parent != null ? ultimo.Parent : ultimo;
                }
                return null;
            }
        }

        public CrossSectionTable()
        {
            InitializeComponent();
        }

        public void Add(VFEntry entry)
        {
            // Index is the row's position when it was added: the third row added gets 2.
            entry.Index = this.List.Items.Count;
            this.List.Items.Add(entry);

            ReportProgress();
        }

        private void ReportProgress()
        {
            // entry_count is zero outside a Fill, so direct Add calls leave the progress text
            // alone, and resetting it to zero at the end stops further updates.
            if (entry_count > 0)
            {
                entry_progress++;
                // For example, 3 of 8 entries gives 0.375, shown as 37.50% (3/8).
                double progressPercent = (double)entry_progress / entry_count;
                progressPercent *= 100;
                this.tag_progress.Text = $"Cargando {progressPercent:N2}% ({entry_progress}/{entry_count})...";
                if (entry_progress >= entry_count)
                {
                    ProgressVisibility = false;
                    entry_count = 0;
                }
            }
        }

        int entry_count = 0;
        int entry_progress = 0;
        public async Task Fill(IEnumerable<VFEntry> entries)
        {
            ProgressVisibility = true;

            this.List.Items.Clear();

            // Count() enumerates the entries once here, and the task enumerates them again.
            this.entry_count = entries.Count();
            this.entry_progress = 0;

            ProgressVisibility = true;
            // The task only queues the Add calls, so awaiting Fill returns before the rows exist;
            // they appear as the dispatcher runs Background-priority work.
            await Task.Factory.StartNew(() =>
            {
                // Without a WPF Application object, the control's own Dispatcher is used for the
                // queued calls.
                if (Application.Current == null)
                {
                    foreach (var entry in entries)
                    {
                        Dispatcher.BeginInvoke(() =>
                        {
                            Add(entry);
                        }, DispatcherPriority.Background);
                    }
                }
                else
                {
                    foreach (var entry in entries)
                    {
                        Application.Current.Dispatcher.BeginInvoke(() =>
                        {
                            Add(entry);
                        }, DispatcherPriority.Background);
                    }
                }
            });
        }

        public VFEntry Pop()
        {
            if (this.List.Items.Count > 0)
            {
                // Last is read before the removal, so Popped may be the parent entry rather than
                // the row that is removed.
                Popped = this.Last;
                this.List.Items.RemoveAt(this.List.Items.Count - 1);
                return Popped;
            }
            else
            {
                return null;
            }
        }

        public CivilCurvaMasa[] CivilReport()
        {
            var result = new List<CivilCurvaMasa>();
            foreach(VFEntry entry in this.List.Items)
            {
                // Child rows take station and base elevation from their Parent. A left-side row
                // with Distance 5 gives offset -5, and a base of 100 with Desnivel -2.5 gives
                // elevation 97.5.
                double station = entry.Parent == null ? entry.Station : entry.Parent.Station;
                double offset = entry.LeftOrientation ? entry.Distance * -1 : entry.Distance;
                double elevation = entry.Parent == null ? (entry.Elevation + entry.Desnivel) : (entry.Parent.Elevation + entry.Desnivel);
                result.Add(new CivilCurvaMasa
                {
                    Station = station,
                    Offset = offset,
                    Elevation = elevation
                });
            }
            return result.ToArray();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            UIControllerUtils.ValidateOnPasteAsNumber(sender as TextBox, e);
        }

        private void OnInput_Changed(object sender, TextCompositionEventArgs e)
        {
            UIControllerUtils.ValidateInputAsNumber(e);
        }

        private void OnInputNeg_Changed(object sender, TextCompositionEventArgs e)
        {
            // Passing true lets a single minus sign be typed in this column.
            UIControllerUtils.ValidateInputAsNumber(e, true);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives OffsetRow and StationRow a reference to this control's ListView before any
            // rows are used.
            OffsetRow.List = this.table;
            StationRow.List = this.table;

            this.h_desnivel.Text = Strings.H_DESNIVEL;
            this.h_distance.Text = Strings.H_DIST;
            this.h_distance_lft.Text = Strings.H_IZQ;
            this.h_distance_rgt.Text = Strings.H_DER;
            this.h_elevation.Text = Strings.H_ELEVATION;
            this.h_station.Text = Strings.H_STATION;
            ProgressVisibility = false;
        }
    }
}
