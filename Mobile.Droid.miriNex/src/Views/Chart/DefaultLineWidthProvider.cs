/*
 * Reads the defaultLineWidth dimension resource through the application context; GetDimension
 * returns it already scaled to pixels for the current display.
 */
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Views.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class DefaultLineWidthProvider
    {
        public static float GetDefaultLineWidthInPixels()
        {
            return ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.defaultLineWidth);
        }
    }
}
