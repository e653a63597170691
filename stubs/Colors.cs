// Stand-in for the host program (AutoCAD): Autodesk.AutoCAD.Colors.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock, ByColor, ByAci, ByPen, Foreground, LayerOff, LayerFrozen, None }

    public class Color
    {
        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }
        /// <summary>
        /// Stores any index unchecked, whereas AutoCAD rejects a colour index outside its range.
        /// </summary>
        public static Color FromColorIndex(ColorMethod method, short index) => new Color { ColorMethod = method, ColorIndex = index };
    }
}
