/*
 * Holds the current sponsor (partner) info and raises SponsorInfoChanged whenever the stored
 * reference changes. Loading runs as a singular async operation. It starts once both the attribute
 * requester and the my-sponsor loader are ready: at construction, on a readiness change, or after
 * AttributeWithLink stores a nickname and invite link. Load tries attribution with the stored link
 * first and falls back to the user's own sponsor. SL partner events for the current plant replace
 * the info directly. TryWaitForSponsorInfoLoading lets callers wait a short time for a load in
 * progress, through a completion source that Load or a cancel resolves.
 */
using System;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.TimeoutHelpers;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Parameters;
using Mobile.Domain.Partner;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
	/// <summary>
	/// Contains sponsor and partner info
	/// </summary>
	[Export(typeof(ISponsorInfoRepository))]
	public class SponsorInfoRepository : ReadyStatusProviderBase, ISponsorInfoRepository
	{
		/// <summary>
		/// Used by TryWaitForSponsorInfoLoading; passed through Seconds(), so a value of 1 gives a
		/// one-second timeout.
		/// </summary>
		private const int SponsorInfoLoadingTimeoutInSeconds = 1;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SponsorInfoRepository");

		private readonly IAttributeRequester _attributeRequester;
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
		private readonly IDisposable _eventSubscription;
		private readonly IMiriNexIBParametersStorage _ibParametersStorage;
		private readonly IMySponsorLoader _mySponsorLoader;
		private readonly IPartnerIdLoader _partnerIdLoader;
		private readonly ISingularAsyncOperation _singularAsyncOperation;
		private readonly ISponsorSettingsTranslator _sponsorSettingsTranslator;
		private readonly ITaskCompletionSourceService _taskCompletionSourceService;

		/// <summary>
		/// True from StartAsyncLoadOperation until Load finishes or the load is cancelled; while it
		/// is false, TryWaitForSponsorInfoLoading returns at once.
		/// </summary>
		private bool _isLoading;
		private ISponsorInfo _sponsorInfo;
		/// <summary>
		/// Created by each wait call during a load and completed with true by Load or with false by
		/// CancelAsyncLoadOperation; null until the first such wait.
		/// </summary>
		private TaskCompletionSource<bool> _sponsorInfoLoadingCompletionSource;

		/// <inheritdoc />
		public ISponsorInfo SponsorInfo
		{
			get => _sponsorInfo;
			private set
			{
				// The comparison is by reference on the interface, so assigning null over null or
				// the same instance raises nothing, while a new instance with equal contents still
				// raises.
				if (_sponsorInfo == value)
				{
					return;
				}

				_sponsorInfo = value;
				SponsorInfoChanged.Raise();
			}
		}

		/// <summary>
		/// Creates instance of <see cref="SponsorInfoRepository"/>
		/// </summary>
		/// <param name="attributeRequester">Invite link attribution requester</param>
		/// <param name="mySponsorLoader">My sponsor loader</param>
		/// <param name="ibParametersStorage">IB parameters</param>
		/// <param name="cIdMainConnectionManager">CId main connection</param>
		/// <param name="singularAsyncOperationFactory">Singular async operation factory</param>
		/// <param name="sponsorSettingsTranslator">Sponsor settings translator to domain</param>
		/// <param name="brokerConfigurationRepository">Broker configuration repository</param>
		/// <param name="buildConfiguration">Build configuration</param>
		/// <param name="partnerIdLoader">Partner id loader</param>
		/// <param name="taskCompletionSourceService">Task completion source creator</param>
		public SponsorInfoRepository(IAttributeRequester attributeRequester, IMySponsorLoader mySponsorLoader,
			IMiriNexIBParametersStorage ibParametersStorage,
			ICIdMainConnectionManager cIdMainConnectionManager,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, ISponsorSettingsTranslator sponsorSettingsTranslator,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IBuildConfiguration buildConfiguration,
			IPartnerIdLoader partnerIdLoader,
			ITaskCompletionSourceService taskCompletionSourceService)
			: base(ThreadKind.Current)
		{
			_attributeRequester = attributeRequester;
			_mySponsorLoader = mySponsorLoader;
			_ibParametersStorage = ibParametersStorage;
			_cIdMainConnectionManager = cIdMainConnectionManager;
			_sponsorSettingsTranslator = sponsorSettingsTranslator;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_buildConfiguration = buildConfiguration;
			_partnerIdLoader = partnerIdLoader;
			_taskCompletionSourceService = taskCompletionSourceService;

			// Load is the body of the singular operation; StartAsyncLoadOperation and
			// CancelAsyncLoadOperation drive it.
			_singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(SponsorInfoRepository), Load);

			// load sponsor (invite link) settings immediately if all loaders are ready
			if (_attributeRequester.IsReady && _mySponsorLoader.IsReady)
			{
				StartAsyncLoadOperation();
			}

			// Subscribed after the initial check, so from here on each readiness change either
			// starts a load or cancels one.
			_attributeRequester.IsReadyChanged += OnLoaderIsReadyChanged;
			_mySponsorLoader.IsReadyChanged += OnLoaderIsReadyChanged;

			// MT4 builds get no SL partner event subscription, which leaves _eventSubscription
			// null.
			if (_buildConfiguration.CrossBrokerType != CrossBrokerType.MT4)
			{
				// event of SL with new af link and sponsor settings
				_eventSubscription = _cIdMainConnectionManager.RegisterCallback<ProtoSLPartnerEvent>(HandleSponsorEvent);
			}
		}

		/// <inheritdoc />
		public event Action SponsorInfoChanged;

		/// <inheritdoc />
		public void AttributeWithLink(string nickname, string inviteLink)
		{
			_ibParametersStorage.SetNicknameParameter(nickname);
			_ibParametersStorage.SetInviteLink(inviteLink);
			// If the loaders are not ready yet, the stored values wait for the readiness change
			// that starts the load reading them.
			if (_attributeRequester.IsReady && _mySponsorLoader.IsReady)
			{
				StartAsyncLoadOperation();
			}
		}

		/// <inheritdoc />
		public async Task<bool> TryWaitForSponsorInfoLoading(IPublicCancellationToken cancellationToken)
		{
			// With no load in progress the wait succeeds immediately, even when SponsorInfo is
			// null.
			if (!_isLoading)
			{
				return true;
			}

			_sponsorInfoLoadingCompletionSource = _taskCompletionSourceService.CreateSource<bool>();
			var result =
				await _taskCompletionSourceService.WaitForTaskCompletionSourceWithTimeout(
					_sponsorInfoLoadingCompletionSource,
					SponsorInfoLoadingTimeoutInSeconds.Seconds(), cancellationToken);

			// intentionally didn't require sponsor info to be not null
			return result;
		}

		private void StartAsyncLoadOperation()
		{
			_isLoading = true;
			_singularAsyncOperation.Start();
		}

		private void CancelAsyncLoadOperation()
		{
			// Releases a pending waiter with false, so it does not sit out the full timeout.
			if (_sponsorInfoLoadingCompletionSource != null)
			{
				_taskCompletionSourceService.TrySetResultForSource(_sponsorInfoLoadingCompletionSource, false);
			}

			_isLoading = false;
			_singularAsyncOperation.Cancel();
		}

		private void OnLoaderIsReadyChanged()
		{
			if (_attributeRequester.IsReady && _mySponsorLoader.IsReady)
			{
				StartAsyncLoadOperation();
				return;
			}

			// Either loader dropping out makes the repository not ready and stops any load in
			// flight.
			IsReady = false;
			CancelAsyncLoadOperation();
		}

		private async Task Load(IPublicCancellationToken cancellationToken)
		{
			// If the stored nickname matches the logged-in user's own, including both being null,
			// the stored parameters are cleared before they are read below.
			if (_ibParametersStorage.Nickname == _cIdMainConnectionManager.LoggedInUser?.Nickname)
			{
				_ibParametersStorage.Clear();
			}

			// if server change sponsor settings (by event) during loading then received settings will be rewait by loaded settings
			var nickname = _ibParametersStorage.Nickname;
			var inviteLink = _ibParametersStorage.InviteLink;
			// Attribution needs both values; if either is missing, the user's own sponsor is
			// loaded instead.
			if (string.IsNullOrEmpty(nickname) || string.IsNullOrEmpty(inviteLink))
			{
				await LoadMySponsorAsync(cancellationToken);
			}
			else
			{
				await LoadAttributeAsync(nickname, inviteLink, cancellationToken);
			}

			// Completes the most recent waiter created by TryWaitForSponsorInfoLoading with true.
			if (_sponsorInfoLoadingCompletionSource != null)
			{
				_taskCompletionSourceService.TrySetResultForSource(_sponsorInfoLoadingCompletionSource, true);
			}

			_isLoading = false;
			IsReady = true;
		}

		private async Task LoadAttributeAsync(string nickname, string inviteLink, IPublicCancellationToken cancellationToken)
		{
			// On MT4 no attribution is requested and IsReady is left for Load to set.
			if (_buildConfiguration.CrossBrokerType == CrossBrokerType.MT4)
			{
				return;
			}

			var result = await _attributeRequester.RequestAttributeAsync(nickname, inviteLink, cancellationToken);

			switch (result)
			{
				case Ok<ISponsorInfo> ok:
				{
					// The stored link is cleared after a successful attribution.
					_ibParametersStorage.Clear();

					if (_buildConfiguration.IsBrokerOAuthEnabled)
					{
						await HandleRequestResultForOAuthBrokerAsync(ok, cancellationToken);
						break;
					}

					// Outside OAuth the value is stored as is, even when it or its settings are
					// null.
					SponsorInfo = ok.Value;
					break;
				}

				// if request returns error, then attributing is really failed => if my sponsor also fails then show NoPartner promo
				case Error<ISponsorInfo> _:
				{
					// if attribution failed - then show no partner promo (without partner SL event) regardless my sponsor was correctly resolved,
					// attribution has priority over my sponsor
					_ibParametersStorage.Clear();
					await LoadMySponsorAsync(cancellationToken);
					break;
				}

				// if attribution times out, we want to fall back to my sponsor to determine the experiments
				case SocialTimedOutResult<ISponsorInfo> _:
				{
					// Unlike the error case, the stored link is kept here, so the next Load
					// requests attribution again.
					await LoadMySponsorAsync(cancellationToken);
					break;
				}
			}

			// A result of any other type matches no case and only marks the repository ready.
			IsReady = true;
		}

		private async Task LoadMySponsorAsync(IPublicCancellationToken cancellationToken)
		{
			// On MT4 SponsorInfo stays unchanged and only readiness is set.
			if (_buildConfiguration.CrossBrokerType != CrossBrokerType.MT4)
			{
				var result = await _mySponsorLoader.LoadAsync(cancellationToken);

				if (_buildConfiguration.IsBrokerOAuthEnabled)
				{
					// For OAuth this already sets SponsorInfo and may load the partner id. The
					// assignment below then stores the same reference or null again, so it raises
					// no second change event.
					await HandleRequestResultForOAuthBrokerAsync(result, cancellationToken);
				}

				// when NotFound (3) that should be standard, no sponsor
				if (result is Ok<ISponsorInfo> ok &&
					ok.Value?.SponsorSettings != null)
				{
					SponsorInfo = ok.Value;
				}
				else
				{
					SponsorInfo = null;
				}
			}

			IsReady = true;
		}

		private async Task HandleRequestResultForOAuthBrokerAsync(Result<ISponsorInfo> result, IPublicCancellationToken cancellationToken)
		{
			switch (result)
			{
				// Only a success that carries settings is kept; an Ok with a null value or null
				// settings falls to the default case, like an error.
				case Ok<ISponsorInfo> ok when ok.Value?.SponsorSettings != null:
				{
					SponsorInfo = ok.Value;
					if (SponsorInfo?.PartnerNickname.HasChars() == true)
					{
						// Awaited, so the partner id load finishes inside the load;
						// HandleSponsorEvent does not await its own partner id load.
						await _partnerIdLoader.TryLoadPartnerIdAsync(SponsorInfo.PartnerNickname, cancellationToken);
					}

					break;
				}

				default:
					_logger.Info("ProtoSLSponsorSettings are null for OAuth broker, nothing to save");
					SponsorInfo = null;
					break;
			}
		}

		#region sponsor settings reaction to SL event

		private void HandleSponsorEvent(ProtoSLPartnerEvent sponsorEvent, string _)
		{
			// Events whose plant differs from the current broker configuration are ignored.
			if (sponsorEvent.PlantId != _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId)
			{
				return;
			}

			// A new instance is built each time, so every accepted event raises
			// SponsorInfoChanged; null proto settings turn into null domain settings through the
			// translator.
			SponsorInfo = new SponsorInfo(sponsorEvent.BrokerReferralLink, sponsorEvent.PartnerNickname,
				_sponsorSettingsTranslator.Translate(sponsorEvent.Settings));

			// only for OAuth broker
			if (_buildConfiguration.IsBrokerOAuthEnabled && sponsorEvent.PartnerNickname.HasChars())
			{
				_partnerIdLoader.StartLoadPartnerIdAsync(sponsorEvent.PartnerNickname);
			}
		}

		#endregion sponsor settings reaction to SL event

		/// <inheritdoc />
		public void Dispose()
		{
			_attributeRequester.IsReadyChanged -= OnLoaderIsReadyChanged;
			_mySponsorLoader.IsReadyChanged -= OnLoaderIsReadyChanged;
			_singularAsyncOperation.Dispose();

			// can be null when no event subscription was registered
			_eventSubscription?.Dispose();
		}
	}
}
