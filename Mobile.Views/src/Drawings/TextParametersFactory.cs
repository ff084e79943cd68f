/*
 * Copies the text, size, bold and italic flags, color and color opacity percent of an
 * IUIThreadText drawing into a new TextParameters, keeping no state of its own.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.Views.Drawings
{
    public class TextParametersFactory : Mobile.ViewModels.Chart.Panels.Drawings.ITextParametersFactory
    {
        public TextParameters CreateFromDrawing(IUIThreadText drawing)
        {
            return new TextParameters(drawing.Text, drawing.TextSize, drawing.IsBold, drawing.IsItalic, drawing.TextArgb,
                drawing.TextColorOpacityPercent);
        }
    }
}
