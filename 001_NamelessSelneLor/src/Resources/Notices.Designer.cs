using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Nameless.SelneLor.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Notices
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Notices()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nameless.SelneLor.Resources.Notices", typeof(Notices).Assembly);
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

        internal static string EntityRejected
        {
            get
            {
                return ResourceManager.GetString("EntityRejected", resourceCulture);
            }
        }

        internal static string FormatNE
        {
            get
            {
                return ResourceManager.GetString("FormatNE", resourceCulture);
            }
        }

        internal static string FormatXY
        {
            get
            {
                return ResourceManager.GetString("FormatXY", resourceCulture);
            }
        }

        internal static string InitCoordX
        {
            get
            {
                return ResourceManager.GetString("InitCoordX", resourceCulture);
            }
        }

        internal static string InitCoordY
        {
            get
            {
                return ResourceManager.GetString("InitCoordY", resourceCulture);
            }
        }

        internal static string MarkSize
        {
            get
            {
                return ResourceManager.GetString("MarkSize", resourceCulture);
            }
        }

        internal static string SelFormat
        {
            get
            {
                return ResourceManager.GetString("SelFormat", resourceCulture);
            }
        }

        internal static string SelGridSpace
        {
            get
            {
                return ResourceManager.GetString("SelGridSpace", resourceCulture);
            }
        }

        internal static string SelPolyline
        {
            get
            {
                return ResourceManager.GetString("SelPolyline", resourceCulture);
            }
        }

        internal static string SelPt_BottomLeft
        {
            get
            {
                return ResourceManager.GetString("SelPt_BottomLeft", resourceCulture);
            }
        }

        internal static string SelPt_Est
        {
            get
            {
                return ResourceManager.GetString("SelPt_Est", resourceCulture);
            }
        }

        internal static string SelPt_InsCC
        {
            get
            {
                return ResourceManager.GetString("SelPt_InsCC", resourceCulture);
            }
        }

        internal static string SelPt_PV
        {
            get
            {
                return ResourceManager.GetString("SelPt_PV", resourceCulture);
            }
        }

        internal static string SelPt_TopRight
        {
            get
            {
                return ResourceManager.GetString("SelPt_TopRight", resourceCulture);
            }
        }

        internal static string SelViewPort
        {
            get
            {
                return ResourceManager.GetString("SelViewPort", resourceCulture);
            }
        }
    }
}
