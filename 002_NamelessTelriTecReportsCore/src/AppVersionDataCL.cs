/*
 * Chile edition constants: initials, country, culture and a product name composed from the country
 * and AppVersionData's AutoCAD release tag.
 */
namespace Nameless.TelriTec.Reports.Core
{
  public class AppVersionDataCL
  {
    public const string CK_INTIALS = "CL";
    public const string COUNTRY = "Chile";
    public const string CULTURE = "es-CL";
    public const string PRODUCT_NAME = "C3D " + COUNTRY + " Reports " + AppVersionData.AUTOCAD_VERSION;
  }
}
