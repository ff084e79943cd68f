using System;

namespace Mobile.AlgoModel.Metadata
{
    public static class ParameterTypeExtensions
    {
        /// <summary>
        /// True for a parameter that takes a price or indicator series (chosen by its identity).
        /// </summary>
        public static bool IsApiDataSeries(this Type type)
        {
            return type == typeof(Mobile.Indicators.Internals.DataSeries);
        }
    }
}
