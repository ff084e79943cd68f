/*
 * Converts between chart data, meaning points, prices and date-times, and pixel positions; it also
 * reports ready status, raises TransformationsChanged and is disposable.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IUIThreadTransformationsProvider: IReadyStatusProvider, System.IDisposable {
        PixelCoordinates GetPixelCoordinates(IPoint point);

        PixelCoordinates GetPixelCoordinates(double price, DateTime dateTime);

        DateTime GetAbsoluteDateTimeByPixel(double xPixel);

        /// <summary>
        /// The return is nullable, so a date-time may have no pixel position, while
        /// GetAbsoluteDateTimeByPixel returns a non-nullable DateTime.
        /// </summary>
        double? GetAbsolutePixelByDateTime(DateTime dateTime);

        IPoint GetPoint(PixelCoordinates pixelCoordinates);

        double GetPixelByPrice(double price);

        double GetPriceByPixel(double yPixel);

        event Action TransformationsChanged;
        string GetLogsForCTXM10673();
    }
}
