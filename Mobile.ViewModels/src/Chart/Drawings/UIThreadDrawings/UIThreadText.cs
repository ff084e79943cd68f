/*
 * Holds UI-thread state for a text box anchored at APoint, with its width and height given in dp.
 * Only the anchor and the size come through the constructor. Text starts as an empty string rather
 * than null. Bold and italic, size, colors and the three opacity percentages keep their type
 * defaults until assigned.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadText
        : UIThreadDrawingBase, IUIThreadText
    {
        public UIThreadText(string drawingId, string originalDrawingId, IPoint startPoint, double widthInDp, double heightInDp, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.Text, isPrototype)
        {
            APoint = startPoint;
            WidthInDp = widthInDp;
            HeightInDp = heightInDp;
        }

        public string Text { get; set; } = string.Empty;
        public IPoint APoint { get; set; }
        public double WidthInDp { get; set; }
        public double HeightInDp { get; set; }
        public int TextSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public Argb TextArgb { get; set; }
        public Argb BackgroundArgb { get; set; }
        public int TextColorOpacityPercent { get; set; }
        public int BorderOpacityPercent { get; set; }
        public int BackgroundOpacityPercent { get; set; }
    }
}
