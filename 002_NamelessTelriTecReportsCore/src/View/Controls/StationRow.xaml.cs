/*
 * A WPF row that edits one station of an entry in a shared ListView, showing it either as a
 * formatted button label or as a text box. Clicking the button hides it and focuses the box; Enter
 * or losing focus shows the button again with the label refreshed from the box. Setting Text
 * updates both box and label, and each parseable edit of the box is written as Station into the
 * VFEntry at ListIndexSt in the static List.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Nameless.TelriTec.Reports.Core.View.UIController;
using System.Windows.Input;

using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Model;

namespace Nameless.TelriTec.Reports.Core.View.Controls
{
    public partial class StationRow : UserControl
    {
        #region statics

        /// <summary>
        /// Shared by all StationRow instances; the item at ListIndexSt is cast to VFEntry.
        /// </summary>
        public static ListView List;

        public static DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(StationRow),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Text_Changed)));

        /// <summary>
        /// The default -1 leaves the row unbound, so edits are written nowhere; Index_Changed does
        /// nothing.
        /// </summary>
        public static DependencyProperty ListIndexStProperty = DependencyProperty.Register("ListIndexSt", typeof(int), typeof(StationRow),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Index_Changed)));
  
        private static void Index_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion

        #region properties

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public int ListIndexSt
        {
            get { return (int)GetValue(ListIndexStProperty); }
            set { SetValue(ListIndexStProperty, value); }
        }

        #endregion

        #region statics

        private static void Text_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            StationRow _sender = sender as StationRow;
            double val;

            string value = e.NewValue.ToString();

            // Parseable text is copied into the box. Other text leaves the box as it was, and the
            // label shows station zero. Example: "abc" gives FormatStation(0.0), while "1250" puts
            // 1250 in the box and its formatted form on the label.
            if (double.TryParse(value, out val))
            {
                _sender.tbox_station.Text= value;
            }
            else
            {
                val = 0.0;
            }

            _sender.btn_station.Content = ReportUtils.FormatStation(val);
        }

        #endregion

        #region constructors

        public StationRow()
        {
            InitializeComponent();
        }

        #endregion
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            UIControllerUtils.ValidateOnPasteAsNumber(sender as TextBox, e);
            // The label is refreshed from the box's current text through the string overload of
            // FormatStation.
            btn_station.Content = ReportUtils.FormatStation((sender as TextBox).Text);
        }

        private void OnInput_Changed(object sender, TextCompositionEventArgs e)
        {
            UIControllerUtils.ValidateInputAsNumber(e);

            btn_station.Content = ReportUtils.FormatStation((sender as TextBox).Text);
        }

        private void IntroKey_Pressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter ends editing by showing the button again; unparseable text keeps the
                // previous label.
                btn_station.Visibility = Visibility.Visible;

                if (double.TryParse(tbox_station.Text, out double station))
                {
                    btn_station.Content = ReportUtils.FormatStation(station);
                }
            }
        }

        private void lost_focus(object sender, RoutedEventArgs e)
        {
            // Losing focus ends editing the same way as Enter.
            btn_station.Visibility = Visibility.Visible;

            if(double.TryParse(tbox_station.Text, out double station))
            {
                btn_station.Content = ReportUtils.FormatStation(station);
            }
        }

        private void btn_enable_input_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed, not Hidden, so the button takes no layout space; the box becomes the
            // focused element of the station_content focus scope.
            btn_station.Visibility = Visibility.Collapsed;

            FocusManager.SetFocusedElement(station_content, tbox_station);
        }

        private void tbox_station_TextChanged(object sender, TextChangedEventArgs e)
        {
            double value;

            // Only parseable text updates the bound entry's Station; for example "12a" leaves it
            // as it was.
            if (ListIndexSt != -1 && List != null && double.TryParse((sender as TextBox).Text, out value)) // is valid
            {
                (List.Items[ListIndexSt] as VFEntry).Station = value;
            }
        }
    }
}
