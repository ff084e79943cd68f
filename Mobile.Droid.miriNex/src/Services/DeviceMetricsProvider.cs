using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Services;

/// <summary>
/// Captures the screen size once per process in static fields and classifies the device as phone or
/// tablet.
/// </summary>
public class DeviceMetricsProvider : IDeviceMetricsProvider, IDeviceTypeProvider
{
    private static int _deviceWidthInPixels;
    private static int _deviceHeightInPixels;

    private static double _deviceWidth;
    private static double _deviceHeight;

    private static DeviceType _deviceType;

    /// <summary>
    /// A width of zero in pixels means Initialize has not run yet, so every size reads 0 until
    /// then.
    /// </summary>
    private static bool Inited => _deviceWidthInPixels != 0;

    public double Width => _deviceWidth;
    public double Height => _deviceHeight;

    public int WidthPixels => _deviceWidthInPixels;
    public int HeightPixels => _deviceHeightInPixels;

    public DeviceType DeviceType => _deviceType;

    public string LogMessage
    {
        get
        {
            if (!Inited)
            {
                return $"Device info: Not initialized";
            }

            return $"Device info: Size={_deviceWidth:F1}x{_deviceHeight:F1}, Type={DeviceType}";
        }
    }

    private static void InitDeviceMetrics(DisplayMetrics displayMetrics)
    {
        _deviceWidthInPixels = displayMetrics.WidthPixels;
        _deviceHeightInPixels = displayMetrics.HeightPixels;

        _deviceWidth = ((float)_deviceWidthInPixels).ToDiu();
        _deviceHeight = ((float)_deviceHeightInPixels).ToDiu();

        // Tablet means at least 600 device-independent units on the shorter side, so 800x1280 is
        // a tablet in either orientation.
        _deviceType = System.Math.Min(_deviceWidth, _deviceHeight) >= 600 ? DeviceType.Tablet : DeviceType.Phone;
    }

    /// <summary>
    /// Only the first call takes effect, so the sizes at that moment stay for the rest of the
    /// process.
    /// </summary>
    public static void Initialize(DisplayMetrics displayMetrics)
    {
        if (!Inited)
        {
            InitDeviceMetrics(displayMetrics);
        }
    }
}
