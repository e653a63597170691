namespace Nameless.TelriTec.Reports.Core
{
  public class AssemblyData
  {
    public const string ASSEMBLY_TITLE = "MXCL Reports [" + AppVersionData.AUTOCAD_VERSION + "]";
    public const string ASSEMBLY_DESCRIPTION = "Reportes y tablas para civil " + AppVersionData.COMPILE_YEAR;
    public const string ASSEMBLY_FRAMEWORK_VERSION = "[" + AppVersionData.FRAMEWORK_VERSION + "]";
    public const string ASSEMBLY_COMPANY = "Autodesk, Inc";
    /// <summary>
    /// Uses the MX country, so this is the same string as AppVersionDataMX.PRODUCT_NAME.
    /// </summary>
    public const string ASSEMBLY_PRODUCT = "C3D "+ AppVersionDataMX.COUNTRY + " Reports " + AppVersionData.AUTOCAD_VERSION;
    public const string ASSEMBLY_COPYRIGHT = "Copyright ©  " + AppVersionData.APP_COPYRIGHT_FROM_YEAR + "-" + AppVersionData.APP_COPYRIGHT_TO_YEAR;
    public const string ASSEMBLY_TRADEMARK = "©Autodesk, Inc. 1998-" + AppVersionData.AUTODESK_COPYRIGHT_TO_YEAR + ". All rights reserved.";
    public const string ASSEMBLY_CULTURE = "es-Mx";
    /// <summary>
    /// Assembly version and file version carry the same value, so a version bump must change both.
    /// </summary>
    public const string ASSEMBLY_VERSION = "11.0.659.0";
    public const string ASSEMBLY_FILE_VERSION = "11.0.659.0";

    public const string ASSEMBLY_GUID = "6DAFF09A-8234-4B7B-B80D-60E47E55AE6C";
  }
}
