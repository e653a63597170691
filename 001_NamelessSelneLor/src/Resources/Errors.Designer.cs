using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Nameless.SelneLor.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Errors
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Errors()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nameless.SelneLor.Resources.Errors", typeof(Errors).Assembly);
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

        internal static string BothPointsMissing
        {
            get
            {
                return ResourceManager.GetString("BothPointsMissing", resourceCulture);
            }
        }

        internal static string ESTPointsMissing
        {
            get
            {
                return ResourceManager.GetString("ESTPointsMissing", resourceCulture);
            }
        }

        internal static string PVMustBeNextOrBefore
        {
            get
            {
                return ResourceManager.GetString("PVMustBeNextOrBefore", resourceCulture);
            }
        }

        internal static string PVPointsMissing
        {
            get
            {
                return ResourceManager.GetString("PVPointsMissing", resourceCulture);
            }
        }

        internal static string PlIsOpen
        {
            get
            {
                return ResourceManager.GetString("PlIsOpen", resourceCulture);
            }
        }

        internal static string PtDefinedAsEST
        {
            get
            {
                return ResourceManager.GetString("PtDefinedAsEST", resourceCulture);
            }
        }

        internal static string PtDefinedAsPV
        {
            get
            {
                return ResourceManager.GetString("PtDefinedAsPV", resourceCulture);
            }
        }

        internal static string PtInvalid
        {
            get
            {
                return ResourceManager.GetString("PtInvalid", resourceCulture);
            }
        }

        internal static string PtNotBelong
        {
            get
            {
                return ResourceManager.GetString("PtNotBelong", resourceCulture);
            }
        }

        internal static string SelFirstPtEst
        {
            get
            {
                return ResourceManager.GetString("SelFirstPtEst", resourceCulture);
            }
        }
    }
}
