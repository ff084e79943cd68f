/*
 * Starts and stops accelerometer readings and passes on Xamarin.Essentials
 * AccelerometerChangedEventArgs through ReadingChanged.
 */
using System;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.TestInstrumentation
{
    public interface IXamarinEssentialsAcceleratorWrapper
    {
        void StartSafely();
        void StopSafely();

        event EventHandler<AccelerometerChangedEventArgs> ReadingChanged;
    }
}
