#pragma warning disable SA1204 // Static elements must appear before instance elements
namespace Oblalin.SmartApp.Core.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public static class Constants
    {
        /// <summary>
        /// The order is relied on: GetDisabledDiagramColor takes index 4, the light gray entry.
        /// </summary>
        private static readonly ReadOnlyCollection<DiagramColor> _diagramColors = new ReadOnlyCollection<DiagramColor>(new List<DiagramColor>
            {
                new DiagramColor(0xFDC82F), // Yellow
                new DiagramColor(0xFFA100), // Orange
                new DiagramColor(0x0098C3), // Blue
                new DiagramColor(0x69BE23), // Green
                new DiagramColor(0xC7C2BA), // Light gray
                new DiagramColor(0x005C84), // Dark blue
                new DiagramColor(0x772059), // Purple
            });

        /// <summary>
        /// Return the colors that we use to draw data series or programs
        /// </summary>
        public static ReadOnlyCollection<DiagramColor> DiagramColors => _diagramColors;

        /// <summary>
        /// Returns the shared instance, and its properties are settable, so a change affects every
        /// user of this color.
        /// </summary>
        public static DiagramColor GetDisabledDiagramColor()
        {
            return _diagramColors[4];
        }
    }

    /// <summary>
    /// Encapsulation of a RGB based color for a data series or program.
    /// </summary>
    public class DiagramColor
    {
        /// <summary>
        /// Gets or sets the Red component of the color.
        /// </summary>
        public int Red { get; set; }

        /// <summary>
        /// Gets or sets the Green component of the color.
        /// </summary>
        public int Green { get; set; }

        /// <summary>
        /// Gets or sets the Blue component of the color.
        /// </summary>
        public int Blue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramColor" /> class.
        /// </summary>
        /// <param name="hexValue">The color as a 0xRRGGBB value.</param>
        public DiagramColor(int hexValue)
        {
            // Splits 0xRRGGBB into bytes, for example 0xFFA100 gives red 255, green 161 and blue
            // 0.
            this.Red = (hexValue >> 16) & 0xff;
            this.Green = (hexValue >> 8) & 0xff;
            this.Blue = hexValue & 0xff;
        }
    }
}
