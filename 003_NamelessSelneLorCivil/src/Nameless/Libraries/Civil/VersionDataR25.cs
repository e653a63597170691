namespace Nameless.Libraries.Civil {
    public class AppVersionData {
        public const string AUTOCAD_VERSION = "R25_1";
        public const string COMPILE_YEAR = "2025";
        public const string FRAMEWORK_VERSION = "4.8";

        public const string APP_COPYRIGHT_FROM_YEAR = "2015";
        public const string APP_COPYRIGHT_TO_YEAR = "2025";
        public const string AUTODESK_COPYRIGHT_TO_YEAR = "2025";
    }


    /// <summary>
    /// Every regional class declares the same four members with the same types and differs only in
    /// their values.
    /// </summary>
    public class AppVersionDataCL {
        public const string CK_INTIALS = "CL";
        public const string COUNTRY = "Chile";
        public const string CULTURE = "es-CL";
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Chile;
    }

    public class AppVersionDataMX {
        public const string CK_INTIALS = "MX";
        public const string COUNTRY = "México";
        /// <summary>
        /// .NET culture names ignore case, so "es-Mx" resolves the same as "es-MX".
        /// </summary>
        public const string CULTURE = "es-Mx";
        /// <summary>
        /// Mexico maps to the Centro resource region rather than a region of its own.
        /// </summary>
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Centro;

    }

    public class AppVersionDataAr {
        public const string CK_INTIALS = "AR";
        public const string COUNTRY = "Argentina";
        public const string CULTURE = "es-AR";
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Argentina;
    }

    public class AppVersionDataCac {
        public const string CK_INTIALS = "CAC";
        public const string COUNTRY = "Centro América";
        /// <summary>
        /// Uses the neutral culture "es", which has no country part, unlike the other regions.
        /// </summary>
        public const string CULTURE = "es";
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Cac;
    }

    public class AppVersionDataCo {
        public const string CK_INTIALS = "CO";
        public const string COUNTRY = "Colombia";
        public const string CULTURE = "es-CO";
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Colombia;
    }

    public class AppVersionDataPa {
        public const string CK_INTIALS = "PA";
        public const string COUNTRY = "Panamá";
        public const string CULTURE = "es-PA";
        public const Nameless.SelneLor.Model.ResourceRegion REGION = Nameless.SelneLor.Model.ResourceRegion.Panama;
    }

}
