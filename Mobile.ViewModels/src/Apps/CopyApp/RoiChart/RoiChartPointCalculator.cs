/*
 * Turns a list of ROI values into chart points. The x of each point comes from an
 * IndexToPixelsTransformation built from the view width and the point count. The y maps the value
 * in percent through the given Y transformation, and the caller's factory builds the point type.
 * An empty list yields an empty array.
 */
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Chart;
using System;
using System.Collections.Generic;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public static class
        RoiChartPointCalculator
    {
        public static TPoint[] CreatePoints<TPoint>(IYTransformation yTransformation, IReadOnlyList<Roi> rois, float viewWidth, Func<float, float, TPoint> pointFactory)
        {
            // A single ROI becomes two points so that a line can still be drawn. The second index
            // then equals rois.Count, and GetIndexInRois steps it back to 0, so both points carry
            // the one value.
            var count = rois.Count == 1 ? 2 : rois.Count;
            var indexToPixelsTransformation = new IndexToPixelsTransformation(viewWidth, count);

            var result = new TPoint[count];
            for (var i = 0; i < count; i += 1)
            {
                int GetIndexInRois()
                {
                    var indexInRois = i;
                    if (i == rois.Count)
                        indexInRois -= 1;
                    return indexInRois;
                }

                var x = indexToPixelsTransformation.GetPixelByIndex(i);
                var value = rois[GetIndexInRois()].RoiValueInPercent;
                var y = (float)yTransformation.GetPixelByPrice(value);
                result[i] = pointFactory(x, y);
            }
            return result;
        }
    }
}
