using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Nameless.TelriTec.Reports.Core.Assets
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nameless.TelriTec.Reports.Core.Assets.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ASK_OPEN_REPORT
        {
            get
            {
                return ResourceManager.GetString("ASK_OPEN_REPORT", resourceCulture);
            }
        }

        internal static string CAT_CROSS_SECTION
        {
            get
            {
                return ResourceManager.GetString("CAT_CROSS_SECTION", resourceCulture);
            }
        }

        internal static string H_DER
        {
            get
            {
                return ResourceManager.GetString("H_DER", resourceCulture);
            }
        }

        internal static string H_DESNIVEL
        {
            get
            {
                return ResourceManager.GetString("H_DESNIVEL", resourceCulture);
            }
        }

        internal static string H_DIST
        {
            get
            {
                return ResourceManager.GetString("H_DIST", resourceCulture);
            }
        }

        internal static string H_ELEVATION
        {
            get
            {
                return ResourceManager.GetString("H_ELEVATION", resourceCulture);
            }
        }

        internal static string H_IZQ
        {
            get
            {
                return ResourceManager.GetString("H_IZQ", resourceCulture);
            }
        }

        internal static string H_STATION
        {
            get
            {
                return ResourceManager.GetString("H_STATION", resourceCulture);
            }
        }

        internal static string LIST_MONTH
        {
            get
            {
                return ResourceManager.GetString("LIST_MONTH", resourceCulture);
            }
        }

        internal static string TAG_ADM
        {
            get
            {
                return ResourceManager.GetString("TAG_ADM", resourceCulture);
            }
        }

        internal static string TAG_DM
        {
            get
            {
                return ResourceManager.GetString("TAG_DM", resourceCulture);
            }
        }

        internal static string TAG_MONTH
        {
            get
            {
                return ResourceManager.GetString("TAG_MONTH", resourceCulture);
            }
        }

        internal static string TAG_ROAD
        {
            get
            {
                return ResourceManager.GetString("TAG_ROAD", resourceCulture);
            }
        }

        internal static string TAG_SECTOR
        {
            get
            {
                return ResourceManager.GetString("TAG_SECTOR", resourceCulture);
            }
        }

        internal static string TAG_YEAR
        {
            get
            {
                return ResourceManager.GetString("TAG_YEAR", resourceCulture);
            }
        }

        internal static string TIP_ADD_DIST
        {
            get
            {
                return ResourceManager.GetString("TIP_ADD_DIST", resourceCulture);
            }
        }

        internal static string TIP_ADD_STATION
        {
            get
            {
                return ResourceManager.GetString("TIP_ADD_STATION", resourceCulture);
            }
        }

        internal static string TIP_OPEN_FILE
        {
            get
            {
                return ResourceManager.GetString("TIP_OPEN_FILE", resourceCulture);
            }
        }

        internal static string TIP_REMOVE
        {
            get
            {
                return ResourceManager.GetString("TIP_REMOVE", resourceCulture);
            }
        }

        internal static string TIP_SAVE_FILE
        {
            get
            {
                return ResourceManager.GetString("TIP_SAVE_FILE", resourceCulture);
            }
        }

        internal static string TITLE_CROSS
        {
            get
            {
                return ResourceManager.GetString("TITLE_CROSS", resourceCulture);
            }
        }

        internal static string TITLE_REPORT
        {
            get
            {
                return ResourceManager.GetString("TITLE_REPORT", resourceCulture);
            }
        }
    }
}
