/*
 * A WPF row for editing one offset distance, left or right, of an entry in a shared ListView.
 * IsLeftOffset picks which of the two text boxes is in use and which of the two enable buttons is
 * visible, so the user can switch to the other side. Typed numbers and changes of side are written
 * straight into the VFEntry at ListIndex in the static List, which is assigned outside this
 * control. While ListIndex is -1 or List is null, only the control itself changes.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows;
using System.Windows.Controls;
using Nameless.TelriTec.Reports.Core.View.UIController;
using Nameless.TelriTec.Reports.Core.Model;
using System.Windows.Input;

namespace Nameless.TelriTec.Reports.Core.View.Controls
{
    public partial class OffsetRow : UserControl
    {

        #region statics

        /// <summary>
        /// Shared by every OffsetRow: all rows write into this one ListView, whose items are cast
        /// to VFEntry.
        /// </summary>
        public static ListView List;

        /// <summary>
        /// Starts as null; Text_Changed and tbox_TextChanged read .Value, so it must hold true or
        /// false before Text or a box's text changes.
        /// </summary>
        public static DependencyProperty IsLeftOffsetProperty = DependencyProperty.Register("IsLeftOffset", typeof(bool?), typeof(OffsetRow), 
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsLeftOffset_Changed)));

        public static DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(OffsetRow),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Text_Changed)));

        /// <summary>
        /// The default -1 means the row is bound to no list item, and nothing is written to List.
        /// Index_Changed does nothing, so a new index does not refresh the row.
        /// </summary>
        public static DependencyProperty ListIndexProperty = DependencyProperty.Register("ListIndex", typeof(int), typeof(OffsetRow),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(Index_Changed)));

        // Watchers
        private static void Text_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            OffsetRow _sender = sender as OffsetRow;
            string value = e.NewValue.ToString();


            // The text goes into the box for the current side; the other box keeps its old text.
            if (_sender.IsLeftOffset.Value)
            {
                _sender.tbox_lft.Text = value;
            }
            else
            {
                _sender.tbox_rgt.Text = value;
            }
        }

        private static void Index_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #region properties

        public int ListIndex
        {
            get { return (int)GetValue(ListIndexProperty); }
            set { SetValue(ListIndexProperty, value); }
        }

        public bool? IsLeftOffset
        {
            get
            {
                return ((bool?)GetValue(IsLeftOffsetProperty));
            }
            set
            {
                SetValue(IsLeftOffsetProperty, value);
            }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// LeftOffset and RightOffset read and write the boxes directly, without going through
        /// Text.
        /// </summary>
        public string LeftOffset
        {
            get
            {
                return tbox_lft.Text;
            }
            set
            { 
                tbox_lft.Text = value; 
            }
        }

        public string RightOffset
        {
            get
            {
                return tbox_rgt.Text;
            }
            set
            {
                tbox_rgt.Text = value;
            }
        }


        #endregion

        #region constructors

        public OffsetRow()
        {
            InitializeComponent();
        }

        #endregion

        private static void IsLeftOffset_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            OffsetRow _sender = sender as OffsetRow;

            // A change of side first records the orientation on the bound VFEntry, then swaps the
            // enable buttons: with the left side active its own button hides and the right one
            // shows, and the reverse for the right side.
            if (_sender.ListIndex != -1 && List != null)
            {
                (List.Items[_sender.ListIndex] as VFEntry).LeftOrientation = (bool)e.NewValue;
            }

            if ((bool)e.NewValue)
            {
                _sender.btn_enable_lft.Visibility = Visibility.Hidden;
                _sender.btn_enable_rgt.Visibility = Visibility.Visible;
            }
            else
            {
                _sender.btn_enable_rgt.Visibility = Visibility.Hidden;
                _sender.btn_enable_lft.Visibility = Visibility.Visible;
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Filtering of pasted and typed text is left to the number checks in
            // UIControllerUtils.
            UIControllerUtils.ValidateOnPasteAsNumber(sender as TextBox, e);
        }

        private void OnInput_Changed(object sender, TextCompositionEventArgs e)
        {
            UIControllerUtils.ValidateInputAsNumber(e);
        }

        /// <summary>
        /// The enable buttons only set IsLeftOffset; IsLeftOffset_Changed does the rest.
        /// </summary>
        private void btn_enable_lft_Click(object sender, RoutedEventArgs e)
        {
            IsLeftOffset = true;
        }

        private void btn_enable_rgt_Click(object sender, RoutedEventArgs e)
        {
            IsLeftOffset = false;
        }

        private void tbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            double value;

            // Only text that parses as a double reaches the entry. Example: typing 2.5 with
            // IsLeftOffset true sets DistanceLeft to 2.5, while an empty or partial entry such as
            // "-" leaves the stored distance unchanged.
            if(ListIndex != -1 && List != null && double.TryParse((sender as TextBox).Text, out value)) // is valid
            {
                if(IsLeftOffset.Value)
                {
                    (List.Items[ListIndex] as VFEntry).DistanceLeft = value;
                }
                else
                {
                    (List.Items[ListIndex] as VFEntry).DistanceRight = value;

                }
            }
        }
    }
}
