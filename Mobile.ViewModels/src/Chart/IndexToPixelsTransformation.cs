/*
 * Spreads count evenly spaced indices across a width in pixels. Index 0 maps to pixel 0 and index
 * count - 1 maps to the full width; for example, width 100 and count 5 put index 2 at 50.
 */
namespace Mobile.ViewModels.Chart
{
    public class IndexToPixelsTransformation : IIndexToPixelsTransformation
    {
        private readonly int _count;
        private readonly float _widthInPixels;

        public IndexToPixelsTransformation(float widthInPixels, int count)
        {
            _widthInPixels = widthInPixels;
            _count = count;
        }

        public float GetPixelByIndex(int index)
        {
            return _widthInPixels * index / (_count - 1);
        }
    }
}
