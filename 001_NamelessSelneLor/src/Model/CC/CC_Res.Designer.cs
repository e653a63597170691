using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;

namespace Nameless.SelneLor.Model.CC
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class CC_Res
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal CC_Res()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nameless.SelneLor.Model.CC.CC_Res", typeof(CC_Res).Assembly);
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

        internal static string Column_Azimut
        {
            get
            {
                return ResourceManager.GetString("Column_Azimut", resourceCulture);
            }
        }

        internal static string Column_Coords
        {
            get
            {
                return ResourceManager.GetString("Column_Coords", resourceCulture);
            }
        }

        internal static string Column_Distance
        {
            get
            {
                return ResourceManager.GetString("Column_Distance", resourceCulture);
            }
        }

        internal static string Column_Lado
        {
            get
            {
                return ResourceManager.GetString("Column_Lado", resourceCulture);
            }
        }

        internal static string Column_Rumbo
        {
            get
            {
                return ResourceManager.GetString("Column_Rumbo", resourceCulture);
            }
        }

        internal static string Column_Vertex
        {
            get
            {
                return ResourceManager.GetString("Column_Vertex", resourceCulture);
            }
        }

        internal static string SubColumn_Est
        {
            get
            {
                return ResourceManager.GetString("SubColumn_Est", resourceCulture);
            }
        }

        internal static string SubColumn_PV
        {
            get
            {
                return ResourceManager.GetString("SubColumn_PV", resourceCulture);
            }
        }

        internal static string SubColumn_X
        {
            get
            {
                return ResourceManager.GetString("SubColumn_X", resourceCulture);
            }
        }

        internal static string SubColumn_Y
        {
            get
            {
                return ResourceManager.GetString("SubColumn_Y", resourceCulture);
            }
        }

        internal static string Title
        {
            get
            {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
