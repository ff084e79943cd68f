using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Chart
{
    public static class MinMaxExtensions
    {
        /// <summary>The lowest and highest of the values; null when there are none.</summary>
        public static MinMax? GetMinMax(this IEnumerable<double> values)
        {
            var array = values as double[] ?? values.ToArray();
            return array.Length == 0 ? (MinMax?)null : new MinMax(array.Min(), array.Max());
        }
    }
}
