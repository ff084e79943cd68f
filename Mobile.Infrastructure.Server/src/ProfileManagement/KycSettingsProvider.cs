/*
 * Keeps the locally stored KYC GUI settings in step with the server for the current trader
 * account's broker. A change in communicator readiness, profile-management availability or the
 * current account runs TryLoad, which marks the provider not ready and then either starts a load
 * for the broker or cancels one. The load first asks for the server's settings version. It
 * downloads, translates and stores the zipped settings only when that version differs from the
 * stored one, and it sets ready only once the stored copy matches the server.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Kyc;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.GuiSettings.Kyc;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IKycSettingsProvider) })]
	public sealed class KycSettingsProvider : ReadyStatusProviderBase, IKycSettingsProvider
	{
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
		private readonly IKycGuiSettingsStorage _kycGuiSettingsStorage;
		private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
		private readonly ISingularAsyncOperation _singularAsyncOperation;
		private readonly IKycGuiSettingsInfoTranslator _translator;

		public KycSettingsProvider(
			IKycGuiSettingsStorage kycGuiSettingsStorage,
			ICIdCommunicator cIdCommunicator,
			IKycGuiSettingsInfoTranslator translator,
			IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
			ICurrentTraderAccountProvider currentTraderAccountProvider,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
			: base(ThreadKind.Client)
		{
			_kycGuiSettingsStorage = kycGuiSettingsStorage;
			_cIdCommunicator = cIdCommunicator;
			_translator = translator;
			_profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
			_currentTraderAccountProvider = currentTraderAccountProvider;

			// ProcessAsync expects the broker name passed to Start as its object argument.
			_singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(KycSettingsProvider), ProcessAsync);

			_cIdCommunicator.IsReadyChanged += TryLoad;
			_profileManagementAvailabilityValueSource.Invalidated += TryLoad;
			_currentTraderAccountProvider.CurrentTraderAccountChanged += TryLoad;
			// The initial call handles the case where every condition already holds before any
			// event fires.
			TryLoad();
		}

		// Reads the stored copy directly and does not wait for IsReady, so during a reload it
		// returns whatever was stored before.
		public KycGuiSettings Settings => _kycGuiSettingsStorage.SettingsInfo.Settings;

		private void TryLoad()
		{
			// Readiness drops on every trigger and comes back only when a load started here
			// confirms the stored version. When loading is cancelled instead, it stays false.
			IsReady = false;

			// A load runs only with a ready communicator, availability reported as true, and an
			// account that has a broker name. Anything else cancels.
			if (_cIdCommunicator.IsReady && _profileManagementAvailabilityValueSource.Value == true)
			{
				var brokerName = _currentTraderAccountProvider.CurrentTraderAccount?.BrokerName;
				if (brokerName != null)
				{
					_singularAsyncOperation.Start(brokerName);
					return;
				}
			}

			_singularAsyncOperation.Cancel();
		}

		private async Task ProcessAsync(object brokerName, IPublicCancellationToken token)
		{
			string immutableSimplifiedName = (string)brokerName.NotNull();
			var request = new ProtoCIDGuiSettingsVersionReq
			{
				BrokerName = immutableSimplifiedName,
				SettingsType = ProtoCIDGuiSettingsType.Kyc
			};

			var versionResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGuiSettingsVersionRes>(request, token);
			if (versionResult.Succeed)
			{
				var res = versionResult.Response;
				var currentVersion = _kycGuiSettingsStorage.SettingsInfo.Version;
				_logger.Info($"Local KYC settings version: {currentVersion}");
				// Equal versions mean the stored copy is current, so no settings download happens.
				if (currentVersion == res.CurrentVersion)
				{
					IsReady = true;
					return;
				}

				_logger.Info("Send KYC ProtoCIDGetGuiSettingsReq");
				var stopwatch = new Stopwatch();
				stopwatch.Start();

				var guiSettingsReq = new ProtoCIDGetGuiSettingsReq
				{
					BrokerName = immutableSimplifiedName,
					SettingsType = ProtoCIDGuiSettingsType.Kyc,
					IsZipped = true
				};

				// Checked after the version round trip, so a cancellation that arrived meanwhile
				// stops before the settings request is sent.
				if (token.IsCanceled)
				{
					return;
				}

				var guiSettingsResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetGuiSettingsRes>(guiSettingsReq, token);
				if (guiSettingsResult.Succeed)
				{
					// Example: a response at 300 ms and translation finished at 450 ms log 300 ms,
					// TranslateTime 150 ms and TotalTime 450 ms.
					var firstElapsed = stopwatch.Elapsed;
					var proto = guiSettingsResult.Response.NotNull<ProtoCIDGetGuiSettingsRes>();
					var kycSettingsInfo = _translator.ToDomain(proto);
					stopwatch.Stop();
					_logger.Info($"Get KYC ProtoCIDGetGuiSettingsRes: {firstElapsed}\r\n" +
						$"TranslateTime: {stopwatch.Elapsed - firstElapsed}\r\n" +
						$"TotalTime: {stopwatch.Elapsed}");

					// Storing comes before IsReady is set, so the new settings are in storage when
					// ready is reported. A failed version or settings request leaves IsReady
					// false.
					await _kycGuiSettingsStorage.Store(kycSettingsInfo);
					IsReady = true;
				}
			}
		}

		public void Dispose()
		{
			// Removing all three handlers keeps later triggers from reaching the disposed
			// operation.
			_singularAsyncOperation.Dispose();

			_cIdCommunicator.IsReadyChanged -= TryLoad;
			_profileManagementAvailabilityValueSource.Invalidated -= TryLoad;
			_currentTraderAccountProvider.CurrentTraderAccountChanged -= TryLoad;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycSettingsProvider");
	}
}
