/*
 * Watches the accelerometer for the phone being flipped face up and face down repeatedly, then
 * asks on the main thread whether to send troubleshooting information. Readings are sampled at
 * most every 200 ms, and readings whose Z lies strictly between -0.5 and 0.5 are skipped. Accepted
 * Z values go into a bounded history, in which sign changes are counted. The constructor starts
 * the sensor and subscribes; Dispose unsubscribes and then stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.TestInstrumentation
{
	[Export(typeof(ISendTroubleshootingOnSpecificDeviceRotationsService), InstanceKind.Session)]
	public class SendTroubleshootingOnSpecificDeviceRotationsService : ISendTroubleshootingOnSpecificDeviceRotationsService, IDisposable
	{
		private static readonly TimeSpan _historySamplingInterval = TimeSpan.FromMilliseconds(200);
		/// <summary>
		/// Keeps the last 25 accepted samples; since accepted samples are at least 200 ms apart,
		/// the history spans at least 4.8 s.
		/// </summary>
		private const Int32 HistorySize = 25;
		/// <summary>
		/// Face-down and face-up switches must each exceed this, so at least 5 of each are needed.
		/// </summary>
		private const Int32 FaceUpFaceDownRotationsThreshold = 4;
		private const Single AccelerometerMinimumAngle = 0.5f;

		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		[NotNull] private readonly Queue<Single> _accelerometerZCoordinateHistory = new Queue<Single>();
		private readonly ITroubleshootingSenderService _troubleshootingSenderService;
		private readonly IXamarinEssentialsAcceleratorWrapper _xamarinEssentialsAcceleratorWrapper;
		private DateTime _lastSamplingTime;

		public SendTroubleshootingOnSpecificDeviceRotationsService(
			[NotNull] IXamarinEssentialsAcceleratorWrapper xamarinEssentialsAcceleratorWrapper,
			[NotNull] ITroubleshootingSenderService troubleshootingSenderService,
			[NotNull] IMainThreadDispatcher mainThreadDispatcher)
		{
			_xamarinEssentialsAcceleratorWrapper = xamarinEssentialsAcceleratorWrapper;
			_troubleshootingSenderService = troubleshootingSenderService;
			_mainThreadDispatcher = mainThreadDispatcher;

			_xamarinEssentialsAcceleratorWrapper.StartSafely();
			_xamarinEssentialsAcceleratorWrapper.ReadingChanged += OnNewAccelerometerData;
		}

		private void OnNewAccelerometerData([NotNull] Object sender, [NotNull] AccelerometerChangedEventArgs newAccelerometerData)
		{
			var currentTime = DateTime.Now;
			// _lastSamplingTime starts at DateTime.MinValue, so the first reading always passes
			// this check.
			if (currentTime - _lastSamplingTime < _historySamplingInterval)
			{
				return;
			}

			var accelerometerData = newAccelerometerData.Reading.Acceleration;
			var z = accelerometerData.Z;

			if (PhoneIsNotFaceUpOrFaceDownSignificantly(z))
			{
				return;
			}

			// The time advances only for accepted readings, so skipped near-zero readings do not
			// delay the next sample.
			_lastSamplingTime = currentTime;

			AddToHistory(z);

			var faceUpFaceDownShakeIsDetected = EnoughFaceUpFaceDownAndBackRotationsHappened();
			if (!faceUpFaceDownShakeIsDetected)
			{
				return;
			}

			_mainThreadDispatcher.ExecuteAsync(() => _troubleshootingSenderService
				.ShowDialogAndSendTroubleshootingInformationOnOK(PublicCancellationToken.None));

			// Clearing the history after a trigger means a fresh series of flips is needed before
			// the dialog can appear again.
			_accelerometerZCoordinateHistory.Clear();
		}

		private static Boolean PhoneIsNotFaceUpOrFaceDownSignificantly(Single z)
		{
			// For example, 0.3 is skipped, while 0.5 and -0.7 are recorded.
			return z < AccelerometerMinimumAngle
			       && z > -AccelerometerMinimumAngle;
		}

		private void AddToHistory(Single z)
		{
			_accelerometerZCoordinateHistory.Enqueue(z);
			if (_accelerometerZCoordinateHistory.Count > HistorySize)
			{
				_accelerometerZCoordinateHistory.Dequeue();
			}
		}

		private Boolean EnoughFaceUpFaceDownAndBackRotationsHappened()
		{
			var totalFaceUpNumber = 0;
			var totalFaceDownNumber = 0;
			Single[] accelerometerDataArray = _accelerometerZCoordinateHistory.ToArray();
			// The array holds at least one value because AddToHistory ran just before; the first
			// sample sets the starting side without counting a switch.
			var zGreater = accelerometerDataArray[0] > 0;
			foreach (var z in accelerometerDataArray)
			{
				if (zGreater)
				{
					if (z < 0)
					{
						zGreater = false;
						totalFaceDownNumber++;
					}
				}
				else
				{
					if (z >= 0)
					{
						zGreater = true;
						totalFaceUpNumber++;
					}
				}
			}

			// Example: 11 samples alternating +0.9, -0.9, … starting positive give 5 down and 5 up
			// switches, both above 4, so the result is true; 9 such samples give 4 and 4, so
			// false.
			return totalFaceUpNumber > FaceUpFaceDownRotationsThreshold && totalFaceDownNumber > FaceUpFaceDownRotationsThreshold;
		}

		public void Dispose()
		{
			_xamarinEssentialsAcceleratorWrapper.ReadingChanged -= OnNewAccelerometerData;
			_xamarinEssentialsAcceleratorWrapper.StopSafely();
		}
	}
}
