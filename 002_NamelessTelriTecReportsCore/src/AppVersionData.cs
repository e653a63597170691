namespace Nameless.TelriTec.Reports.Core
{
  /// <summary>
  /// Build constants shared by the country classes and AssemblyData.
  /// </summary>
  public class AppVersionData
  {
    /// <summary>
    /// Concatenated into product names and the assembly title, so changing it renames both.
    /// </summary>
    public const string AUTOCAD_VERSION = "R25_1";
    public const string COMPILE_YEAR = "2025";
    public const string FRAMEWORK_VERSION = "4.8";
    public const string APP_COPYRIGHT_FROM_YEAR = "2015";
    public const string APP_COPYRIGHT_TO_YEAR = "2025";
    public const string AUTODESK_COPYRIGHT_TO_YEAR = "2025";
  }
}
