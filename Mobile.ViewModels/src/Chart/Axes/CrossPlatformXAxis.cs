/*
 * Holds label-sizing constants for the time axis and finds a grid-aligned index within one label
 * width of a pixel.
 */
using Mobile.ViewModels.Chart.Extensions;
using System;

namespace Mobile.ViewModels.Chart.Axes;

public static class CrossPlatformXAxis
{
    public const string MaxLabelText = "99 XXX 99:99, UTC+99";

    public const double LabelDistanceCoefficient = 1.5;

    /// <summary>
    /// Starts at the first whole index at or right of leftEdgeX and steps until IsGridIndex accepts
    /// one or its pixel passes the width; null if none.
    /// </summary>
    public static int? GetGridIndex(IDateTimeTransformationCalculator dateTimeTransformationCalculator, IDateTimeTransformation dateTimeTransformation, double leftEdgeX, double maxTextWidthPixels, int indexDistance)
    {
        var index = (int)Math.Ceiling(dateTimeTransformationCalculator.GetIndexByPixel(dateTimeTransformation, leftEdgeX));

        for (var pixel = leftEdgeX; pixel < leftEdgeX + maxTextWidthPixels;)
        {
            if (index.IsGridIndex(indexDistance))
            {
                return index;
            }

            index++;
            pixel = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, index);
        }

        return null;
    }
}
