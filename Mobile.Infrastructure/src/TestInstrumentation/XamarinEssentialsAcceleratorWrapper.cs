/*
 * Wraps the static Xamarin.Essentials Accelerometer behind an injectable interface. Start and stop
 * failures, such as on devices without the sensor, are logged at Info and swallowed. The event
 * passes subscriptions straight through to Accelerometer.ReadingChanged.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.TestInstrumentation
{
	[Export(typeof(IXamarinEssentialsAcceleratorWrapper), InstanceKind.Process)]
	public class XamarinEssentialsAcceleratorWrapper : IXamarinEssentialsAcceleratorWrapper
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("XamarinEssentialsAcceleratorWrapper");

		public void StartSafely()
		{
			try
			{
				Accelerometer.Start(SensorSpeed.Default);
			}
			catch (Exception ex)
			{
				_logger.Info("Accelerometer not supported", ex);
			}
		}

		public void StopSafely()
		{
			try
			{
				Accelerometer.Stop();
			}
			catch (Exception ex)
			{
				_logger.Info("Accelerometer not supported", ex);
			}
		}

		public event EventHandler<AccelerometerChangedEventArgs> ReadingChanged
		{
			// Handlers are attached to a static event, so each one stays referenced until it is
			// removed.
			add => Accelerometer.ReadingChanged += value;
			remove => Accelerometer.ReadingChanged -= value;
		}
	}
}
