/*
 * Two-way mapping between pixels and date-times, returning user time when starting from a pixel.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public interface IRoiDateTimeTransformation
    {
        DateTime GetUserDateTimeByPixel(double pixel);

        double GetPixelByDateTime(DateTime dateTime);
    }
}
