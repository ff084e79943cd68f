/*
 * An immutable label record: its text, its width as a whole number, and its vertical position.
 */
namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public class LabelInfo
    {
        public LabelInfo(string text, int textWidth, double positionY)
        {
            Text = text;
            TextWidth = textWidth;
            PositionY = positionY;
        }


        public string Text { get; }
        public int TextWidth { get; }
        public double PositionY { get; }
    }
}
