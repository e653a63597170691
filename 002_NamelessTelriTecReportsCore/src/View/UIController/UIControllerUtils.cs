/*
 * Extension helpers that keep TextBox input numeric. A paste is cancelled when its string does not
 * parse as a double. Typed text is refused unless it is a digit, a dot or a minus, and a second
 * dot is refused; a minus is refused unless negatives are allowed, and then a second one is
 * refused.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Nameless.TelriTec.Reports.Core.View.UIController
{
    public static class UIControllerUtils
    {
        public static void ValidateOnPasteAsNumber(this TextBox sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));
                // TryParse uses the current culture, so the accepted decimal separator depends on
                // the machine settings.
                if (!double.TryParse(text, out double parsedText))
                {
                    e.CancelCommand();
                }
            }
        }

        public static void ValidateInputAsNumber(this TextCompositionEventArgs e, bool allowNegatives = false)
        {
            var allowDotSeparator = (e.Source as TextBox).Text.Where(x => x == '.').Count() > 0;
            var hasNegativeSign = (e.Source as TextBox).Text.Where(x => x == '-').Count() > 0;
            // This is a substring test, so only text that appears within "0123456789.-" passes;
            // setting Handled blocks the input.
            if ("0123456789.-".Contains(e.Text))
            {
                if (allowNegatives & hasNegativeSign && e.Text == "-")
                {
                    e.Handled = true;
                }
                else if (!allowNegatives && e.Text == "-")
                {
                    e.Handled = true;
                }
                else if (allowDotSeparator && e.Text == ".")
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
