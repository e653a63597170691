/*
 * Picks a Spanish culture for a resource region and assigns it to the three resource classes that
 * localize the alignment table and its dialog. The constructor always passes CL, so es-CL is the
 * culture that gets applied.
 */
using Nameless.SelneLor.Civil.Resources;
using Nameless.SelneLor.Model;
using System.Globalization;

namespace Nameless.SelneLor.Civil.Model
{
    public class CCCIV_Language
    {
        public CCCIV_Language()
        {
            var culture = SelectLanguage(ResourceRegion.CL);
            Notices.Culture = culture;
            CC_Aligment_Res.Culture = culture;
            UI_CCAlignment_Dialog.Culture = culture;
        }

        CultureInfo SelectLanguage(ResourceRegion reg)
        {
            // Any region not listed here falls back to es-MX.
            if (reg == ResourceRegion.AR)
                return new CultureInfo("es-AR");

            else if (reg == ResourceRegion.CO)
                return new CultureInfo("es-CO");

            else if (reg == ResourceRegion.PA)
                return new CultureInfo("es-PA");

            else if (reg == ResourceRegion.CL)
                return new CultureInfo("es-CL");

            else if (reg == ResourceRegion.Global)
                return new CultureInfo("es");

            else
                return new CultureInfo("es-MX");
        }
    }
}
