// Stand-in for Xamarin.Essentials: Accelerometer. This host has no sensor, so Start throws
// FeatureNotSupportedException as on devices without one.
using System;
using System.Numerics;

namespace Xamarin.Essentials
{
    public enum SensorSpeed
    {
        Default = 0,
        UI = 1,
        Game = 2,
        Fastest = 3
    }

    public readonly struct AccelerometerData
    {
        public AccelerometerData(float x, float y, float z)
        {
            Acceleration = new Vector3(x, y, z);
        }

        public Vector3 Acceleration { get; }
    }

    public class AccelerometerChangedEventArgs : EventArgs
    {
        public AccelerometerChangedEventArgs(AccelerometerData reading)
        {
            Reading = reading;
        }

        public AccelerometerData Reading { get; }
    }

    public static class Accelerometer
    {
        /// <summary>
        /// Never raised in this stub, unlike Xamarin.Essentials, which raises it with each new
        /// reading while the sensor is started.
        /// </summary>
        public static event EventHandler<AccelerometerChangedEventArgs> ReadingChanged;

        public static void Start(SensorSpeed sensorSpeed) =>
            throw new FeatureNotSupportedException("No accelerometer on this host.");

        public static void Stop() =>
            throw new FeatureNotSupportedException("No accelerometer on this host.");
    }
}
