namespace Nameless.SelneLor.Runtime
{
    public static class App_Constants
    {
        /// <summary>
        /// AutoCAD colour index of the vertex-label layer.
        /// </summary>
        public const short LAYER_CC_TXT_COLOR = 2;
    }
}
