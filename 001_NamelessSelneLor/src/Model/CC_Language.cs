using Nameless.SelneLor.Model.CC;
using Nameless.SelneLor.Resources;
using System.Globalization;

namespace Nameless.SelneLor.Model
{
    public class CC_Language
    {
        /// <summary>
        /// Sets the culture of every resource class, as 003's CCCIV_Language does: es-CL, which falls
        /// back to es, then to the neutral resources.
        /// </summary>
        public CC_Language()
        {
            var culture = new CultureInfo("es-CL");
            Notices.Culture = culture;
            Errors.Culture = culture;
            UI_CC_Dialog.Culture = culture;
            CC_Res.Culture = culture;
        }
    }
}
