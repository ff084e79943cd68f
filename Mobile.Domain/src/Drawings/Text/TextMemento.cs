/*
 * Holds the saved state of a text box drawing: one anchor point, a width and height in dp, the
 * text and its style, and separate text and background colours, each with its own opacity
 * percentage.
 */
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;


namespace Mobile.Domain.Drawings.Text
{
    public class TextMemento : DrawingMementoWithOpacity
    {
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
        public double WidthInDp { get; set; }
        public double HeightInDp { get; set; }
        public string Text { get; set; }
        public int TextSize { get; set; }
        public bool IsItalic { get; set; }
        public bool IsBold { get; set; }
        public ColorMemento TextColor { get; set; }
        public int TextColorOpacityPercent { get; set; }
        public ColorMemento BackgroundColor { get; set; }
        public int BackgroundColorOpacityPercent { get; set; }

        /// <summary>
        /// New text boxes start with the localized placeholder text, size 16, fully opaque text and
        /// base opacity, and a background at 42 percent. Both colours begin as fresh ColorMemento
        /// objects, so they are non-null until a setter replaces them.
        /// </summary>
        public TextMemento()
        {
            Text = MobileStrings.TextAsSubject;
            TextSize = 16;
            TextColor = new ColorMemento();
            BackgroundColor = new ColorMemento();
            TextColorOpacityPercent = 100;
            BackgroundColorOpacityPercent = 42;
            OpacityPercent = 100;
        }
    }
}
