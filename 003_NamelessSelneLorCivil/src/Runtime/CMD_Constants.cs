/*
 * Holds three command name strings as shared compile-time constants.
 */
namespace Nameless.SelneLor.Civil.Runtime {
    public static class CMD_Constants {
        public const string CMD_RETICULA = "RTUTM";
        public const string CMD_CCPOL_MEX = "CCMEX";
        public const string CMD_CC_CIV_POL_MEX = "CCALIMEX";
    }
}
