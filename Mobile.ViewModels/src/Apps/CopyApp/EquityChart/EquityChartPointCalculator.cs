/*
 * Converts an equity series into chart points spread evenly across the view width, taking y from
 * the supplied transformation of each selected value. A single equity is drawn as a flat two-point
 * line by repeating it, and an empty list yields an empty array.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Equity;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    public static class EquityChartPointCalculator
    {
        public static TPoint[] CreatePoints<TPoint>(IYTransformation yTransformation,
            IReadOnlyList<Equity> equities,
            float viewWidth,
            Func<Equity, double> valueSelector,
            Func<float, float, TPoint> pointFactory)
        {   
            //we should make minimal 2 points for line rendering
            var pointCount = equities.Count == 1 ? 2 : equities.Count;

            // Maps a point index to x pixels over pointCount slots; for example, one equity gives
            // pointCount 2 with indexes 0 and 1.
            var xTransformation = new IndexToPixelsTransformation(viewWidth, pointCount);

            var points = new TPoint[pointCount];

            for (var i = 0; i < pointCount; i++)
            {
                var xPixels = xTransformation.GetPixelByIndex(i);

                var dependentValue = valueSelector(equities[GetIndexInEquities(i)]);
                var yPixels = (float)yTransformation.GetPixelByPrice(dependentValue);

                points[i] = pointFactory(xPixels, yPixels);
            }

            return points;

            // With one equity, index 1 equals Count and is stepped back to 0; any other index
            // passes through unchanged.
            int GetIndexInEquities(int i)
            {
                var indexInEquities = i;

                //dublicate last point when receive only one equity point (user just connect to strategy provider)
                if (i == equities.Count)
                    indexInEquities--;

                return indexInEquities;
            }   
        }
    }
}
