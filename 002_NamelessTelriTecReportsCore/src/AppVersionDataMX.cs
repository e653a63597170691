/*
 * México edition constants: initials, country, culture and a product name composed from the
 * country and AppVersionData's AutoCAD release tag.
 */
namespace Nameless.TelriTec.Reports.Core
{
  public class AppVersionDataMX
  {
    public const string CK_INTIALS = "MX";
    public const string COUNTRY = "México";
    public const string CULTURE = "es-Mx";
    public const string PRODUCT_NAME = "C3D " + COUNTRY + " Reports " + AppVersionData.AUTOCAD_VERSION;
  }
}
