/*
 * Wraps ten Windows Forms controls passed in a fixed order, fills their captions from localized
 * resource strings and loads the two direction choices into the combo box. The constructor stores
 * each control, then runs Translate before InitControls. Both steps read the stored fields, so
 * every slot must hold a control of the expected type. IsAzimuth later reads the combo box
 * selection.
 */
using Nameless.SelneLor.Civil.Resources;
using System.Windows.Forms;

namespace Nameless.SelneLor.Civil.Control {
    public class CCAlignment_DialogControler {
        public Label TagStep1;
        public Label TagDecimal;
        public Label TagRumboAzi;
        public Label TagTabSize;

        public Button BtnSelAlignment;
        public Button BtnInsCC;
        public Button BtnClose;

        public NumericUpDown FieldCCSize;
        public NumericUpDown FieldDecimal;
        public ComboBox FieldRumAzi;

        /// <summary>
        /// Expects at least ten controls in this order: four labels, three buttons, two numeric
        /// fields, one combo box. A shorter array throws IndexOutOfRangeException, and a control of
        /// another type becomes null through the as cast, so Translate or InitControls then throws
        /// NullReferenceException.
        /// </summary>
        public CCAlignment_DialogControler(params System.Windows.Forms.Control[] ctrls) {
            this.TagStep1 = ctrls[0] as Label;
            this.TagDecimal = ctrls[1] as Label;
            this.TagRumboAzi = ctrls[2] as Label;
            this.TagTabSize = ctrls[3] as Label;

            this.BtnSelAlignment = ctrls[4] as Button;
            this.BtnInsCC = ctrls[5] as Button;
            this.BtnClose = ctrls[6] as Button;

            this.FieldCCSize = ctrls[7] as NumericUpDown;
            this.FieldDecimal = ctrls[8] as NumericUpDown;
            this.FieldRumAzi = ctrls[9] as ComboBox;

            this.Translate();
            this.InitControls();
        }

        private void InitControls() {
            // Clearing first keeps repeated calls from duplicating the items, and the add order
            // matters because IsAzimuth tests for index 1.
            this.FieldRumAzi.Items.Clear();
            this.FieldRumAzi.Items.Add(UI_CCAlignment_Dialog.Item_Rumbo);
            this.FieldRumAzi.Items.Add(UI_CCAlignment_Dialog.Item_Azimut);
        }

        private void Translate() {
            this.TagStep1.Text = UI_CCAlignment_Dialog.TagStep1;
            this.TagTabSize.Text = UI_CCAlignment_Dialog.TagTableTextSize;
            this.TagDecimal.Text = UI_CCAlignment_Dialog.TagDecimalPres;
            this.TagRumboAzi.Text = UI_CCAlignment_Dialog.TagRumboAzimut;

            this.BtnSelAlignment.Text = UI_CCAlignment_Dialog.BtnSelAlignment;
            this.BtnInsCC.Text = UI_CCAlignment_Dialog.BtnInsTable;
            this.BtnClose.Text = UI_CCAlignment_Dialog.BtnFinish;
        }

        /// <summary>
        /// True only when the second item (Item_Azimut) is selected; index 0 and -1 (nothing
        /// selected) both give false.
        /// </summary>
        public bool IsAzimuth => this.FieldRumAzi.SelectedIndex == 1;
    }
}
