/*
 * Tracks the logged-in user's KYC profile status and compares it with the last status stored for
 * that user, raising Changed when a new status replaces an earlier stored one. The comparison runs
 * when the profile updates, when the app is activated and when readiness changes. Each time it
 * counts only while the provider is ready and the app is active. At construction it stores the
 * status silently if nothing was stored yet, so a user's first status never raises Changed.
 * Dispose removes both handlers and cancels the private token before base disposal.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Kyc.Dialogs;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	[Export(InstanceKind.Full, new Type[] { typeof(IKycProfileStatusProvider) })]
	public class KycProfileStatusProvider : ReadyStatusWrapper, IKycProfileStatusProvider, IReadyStatusProvider, IReadyStatusProviderBase
	{
		private readonly IForegroundApplicationState _foregroundApplicationState;

		private readonly IKycProfile _kycProfile;

		private readonly IPrivateCancellationToken _privateCancellationToken;

		private readonly IProfileStatusStorage _profileStatusStorage;

		public event Action? Changed;

		public KycProfileStatusProvider(IKycProfileRepository kycProfileRepository, IProfileStatusStorage profileStatusStorage, IForegroundApplicationState foregroundApplicationState, IPrivateCancellationTokenFactory cancellationTokenFactory)
			: base(kycProfileRepository)
		{
			_profileStatusStorage = profileStatusStorage;
			_foregroundApplicationState = foregroundApplicationState;
			_kycProfile = kycProfileRepository.KycProfile;
			_privateCancellationToken = cancellationTokenFactory.Create();
			_kycProfile.Updated += TryPersistNewStatus;
			_foregroundApplicationState.Activated += TryPersistNewStatus;
			TryStoreStatusInitial();
		}

		public Status Status
		{
			get
			{
				// Throws while not ready, so callers check readiness first.
				if (((IReadyStatusProvider)this).IsNotReady())
				{
					throw new InvalidOperationException("KycProfileStatusProvider is not ready");
				}
				return _kycProfile.Status;
			}
		}

		public void StoreStatus()
		{
			_profileStatusStorage.TryStoreStatus(_kycProfile.Status);
		}

		public bool IsStatusChanged
		{
			get
			{
				if (base.IsReady && _foregroundApplicationState.IsActive)
				{
					Status status = _kycProfile.Status;
					Status? status2 = _profileStatusStorage.GetStatus();
					// GetValueOrDefault alone would make a missing stored value match the default
					// Status, so HasValue breaks the tie. For example, current Valid with stored
					// Valid gives false, with stored Invalid gives true, and with nothing stored
					// gives true.
					if (status == status2.GetValueOrDefault())
					{
						return !status2.HasValue;
					}
					return true;
				}
				return false;
			}
		}

		private void TryStoreStatusInitial()
		{
			if (IsStatusChanged && !_profileStatusStorage.GetStatus().HasValue)
			{
				StoreStatus();
			}
		}

		protected override void OnBeforeIsReadyChangedRaised()
		{
			base.OnBeforeIsReadyChangedRaised();
			TryPersistNewStatus();
		}

		private void TryPersistNewStatus()
		{
			if (!IsStatusChanged)
			{
				return;
			}
			// Read before StoreStatus overwrites it: Changed is raised only if an earlier status
			// existed, so the first status stored for a user stays silent.
			bool raise = _profileStatusStorage.GetStatus().HasValue;
			StoreStatus();
			TryRaiseChanged(raise);
		}

		private void TryRaiseChanged(bool raise)
		{
			if (raise)
			{
				Changed.Raise();
			}
		}

		public override void Dispose()
		{
			_kycProfile.Updated -= TryPersistNewStatus;
			_foregroundApplicationState.Activated -= TryPersistNewStatus;
			_privateCancellationToken.TryCancel();
			base.Dispose();
		}
	}
}
