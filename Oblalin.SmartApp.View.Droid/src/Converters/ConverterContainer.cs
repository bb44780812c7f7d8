/*
 * Holds one shared instance each of two value converters, as public readonly fields.
 */
namespace Oblalin.SmartApp.View.Droid.Converters
{
    public class ConverterContainer
    {
        public readonly ImagePathConverter ImagePath = new ImagePathConverter();
        public readonly DrawableByNameConverter DrawableSource = new DrawableByNameConverter();
    }
}
