/*
 * Orientation is nullable but the event argument is not, so handlers of OrientationChanged always
 * receive a concrete Landscape or Portrait value.
 */
using System;

namespace Mobile.ViewModels.Services.DeviceOrientation
{
    public enum DeviceOrientation
    {
        Landscape,
        Portrait
    }

    public interface IDeviceOrientationProvider
    {
        DeviceOrientation? Orientation { get; }

        event Action<DeviceOrientation> OrientationChanged;
    }
}
