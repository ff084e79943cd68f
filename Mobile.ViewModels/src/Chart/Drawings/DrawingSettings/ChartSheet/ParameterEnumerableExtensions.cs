using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public static class ParameterEnumerableExtensions
    {
        /// <summary>
        /// A sheet row that shows one parameter takes it as a sequence of one.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this T item)
        {
            yield return item;
        }
    }
}
