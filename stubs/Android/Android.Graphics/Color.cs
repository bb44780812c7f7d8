// Stand-in for Android's Color (Android.Graphics): an ARGB value that converts to the int Android passes around.
namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int r, int g, int b)
        {
            argb = unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
        }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);

        public static implicit operator int(Color color) => color.argb;
    }
}
