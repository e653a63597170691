using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Nameless.SelneLor.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class UI_CC_Dialog
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal UI_CC_Dialog()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nameless.SelneLor.Resources.UI_CC_Dialog", typeof(UI_CC_Dialog).Assembly);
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

        internal static string BtnFinish
        {
            get
            {
                return ResourceManager.GetString("BtnFinish", resourceCulture);
            }
        }

        internal static string BtnInsTable
        {
            get
            {
                return ResourceManager.GetString("BtnInsTable", resourceCulture);
            }
        }

        internal static string BtnSelEst
        {
            get
            {
                return ResourceManager.GetString("BtnSelEst", resourceCulture);
            }
        }

        internal static string BtnSelPV
        {
            get
            {
                return ResourceManager.GetString("BtnSelPV", resourceCulture);
            }
        }

        internal static string BtnSelPol
        {
            get
            {
                return ResourceManager.GetString("BtnSelPol", resourceCulture);
            }
        }

        internal static string ChBoxLabV
        {
            get
            {
                return ResourceManager.GetString("ChBoxLabV", resourceCulture);
            }
        }

        internal static string Item_Azimut
        {
            get
            {
                return ResourceManager.GetString("Item_Azimut", resourceCulture);
            }
        }

        internal static string Item_Rumbo
        {
            get
            {
                return ResourceManager.GetString("Item_Rumbo", resourceCulture);
            }
        }

        internal static string TagDecimalPres
        {
            get
            {
                return ResourceManager.GetString("TagDecimalPres", resourceCulture);
            }
        }

        internal static string TagEstInicial
        {
            get
            {
                return ResourceManager.GetString("TagEstInicial", resourceCulture);
            }
        }

        internal static string TagLabSize
        {
            get
            {
                return ResourceManager.GetString("TagLabSize", resourceCulture);
            }
        }

        internal static string TagRumboAzimut
        {
            get
            {
                return ResourceManager.GetString("TagRumboAzimut", resourceCulture);
            }
        }

        internal static string TagStep1
        {
            get
            {
                return ResourceManager.GetString("TagStep1", resourceCulture);
            }
        }

        internal static string TagStep2
        {
            get
            {
                return ResourceManager.GetString("TagStep2", resourceCulture);
            }
        }

        internal static string TagStep3
        {
            get
            {
                return ResourceManager.GetString("TagStep3", resourceCulture);
            }
        }

        internal static string TagTableTextSize
        {
            get
            {
                return ResourceManager.GetString("TagTableTextSize", resourceCulture);
            }
        }

        internal static string Title_CC
        {
            get
            {
                return ResourceManager.GetString("Title_CC", resourceCulture);
            }
        }
    }
}
