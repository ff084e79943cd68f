/*
 * View model exposing the screen orientation to apply; the enum has only two values, unspecified
 * and sensor portrait.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.Droid.ViewModels.Main.ScreenOrientation
{
    public interface IScreenOrientationViewModel : IViewModel, IDisposable
    {
        ScreenOrientation ScreenOrientation { get; }
    }

    public enum ScreenOrientation
    {
        Unspecified = 0,
        SensorPortrait = 1,
    }
}
