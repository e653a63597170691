/*
 * Binds form controls, passed in by position, to named fields. It then sets their captions from
 * the dialog resource strings and fills the bearing-type combo box, whose selection IsAzimuth
 * reads later.
 */
using Nameless.SelneLor.Resources;
using System.Windows.Forms;

namespace Nameless.SelneLor.Control
{
    public class CC_DialogControlor
    {
        public Label
            TagStep1,
            TagStep2,
            TagStep3,
            TagEst,
            TagTabSize,
            TagDecimal,
            TagRumboAzi,
            TagLabelSize;

        public Button
            BtnSelPol,
            BtnSelEst,
            BtnSelPV,
            BtnInsCC,
            BtnClose;

        public NumericUpDown
            FieldEst,
            FieldCCSize,
            FieldDecimal;

        public ComboBox
            FieldRumAzi;
        public NumericUpDown FieldLabelSize;
        public CheckBox EnableLabels;

        /// <summary>
        /// Controls must arrive in exactly this order and type: indices 0–7 are labels, 8–12
        /// buttons, 13–15 and 17 numeric fields, 16 the combo box and 18 the check box. A control
        /// of the wrong type becomes null through 'as', and Translate then throws on it.
        /// </summary>
        public CC_DialogControlor(params System.Windows.Forms.Control[] ctrls)
        {
            TagStep1 = ctrls[0] as Label;
            TagStep2 = ctrls[1] as Label;
            TagStep3 = ctrls[2] as Label;
            TagEst = ctrls[3] as Label;
            TagTabSize = ctrls[4] as Label;
            TagDecimal = ctrls[5] as Label;
            TagRumboAzi = ctrls[6] as Label;
            TagLabelSize = ctrls[7] as Label;

            BtnSelPol = ctrls[8] as Button;
            BtnSelEst = ctrls[9] as Button;
            BtnSelPV = ctrls[10] as Button;
            BtnInsCC = ctrls[11] as Button;
            BtnClose = ctrls[12] as Button;

            FieldEst = ctrls[13] as NumericUpDown;
            FieldCCSize = ctrls[14] as NumericUpDown;
            FieldDecimal = ctrls[15] as NumericUpDown;

            FieldRumAzi = ctrls[16] as ComboBox;
            FieldLabelSize = ctrls[17] as NumericUpDown;
            EnableLabels = ctrls[18] as CheckBox;

            Translate();
            InitControls();
        }

        /// <summary>
        /// Items are cleared first so the combo holds exactly two entries, Rumbo at index 0 and
        /// Azimut at index 1, which is the order IsAzimuth depends on.
        /// </summary>
        private void InitControls()
        {
            FieldRumAzi.Items.Clear();
            FieldRumAzi.Items.Add(UI_CC_Dialog.Item_Rumbo);
            FieldRumAzi.Items.Add(UI_CC_Dialog.Item_Azimut);
        }

        private void Translate()
        {
            TagStep1.Text = UI_CC_Dialog.TagStep1;
            TagStep2.Text = UI_CC_Dialog.TagStep2;
            TagStep3.Text = UI_CC_Dialog.TagStep3;
            TagEst.Text = UI_CC_Dialog.TagEstInicial;
            TagTabSize.Text = UI_CC_Dialog.TagTableTextSize;
            TagDecimal.Text = UI_CC_Dialog.TagDecimalPres;
            TagRumboAzi.Text = UI_CC_Dialog.TagRumboAzimut;
            TagLabelSize.Text = UI_CC_Dialog.TagLabSize;

            BtnSelPol.Text = UI_CC_Dialog.BtnSelPol;
            BtnSelEst.Text = UI_CC_Dialog.BtnSelEst;
            BtnSelPV.Text = UI_CC_Dialog.BtnSelPV;
            BtnInsCC.Text = UI_CC_Dialog.BtnInsTable;
            BtnClose.Text = UI_CC_Dialog.BtnFinish;
            EnableLabels.Text = UI_CC_Dialog.ChBoxLabV;
        }

        /// <summary>
        /// True only when the second item is selected; with nothing selected (index -1) it returns
        /// false.
        /// </summary>
        public bool IsAzimuth
        {
            get => FieldRumAzi.SelectedIndex == 1;
        }
    }
}
