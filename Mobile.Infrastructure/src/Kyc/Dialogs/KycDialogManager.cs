/*
 * Shows the KYC profile dialog that matches the current status: validated, rejected or submitted.
 * At construction it shows one only if the provider reports a status different from the stored
 * one, then stores the status so the same dialog is not repeated. After that it reacts to the
 * provider's Changed event. After the submitted dialog it closes the top screen if that screen is
 * an activate-account view model.
 */
using System;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	[Export(InstanceKind.Full, new Type[] { typeof(IKycDialogManager) })]
	public class KycDialogManager : IKycDialogManager, System.IDisposable
	{
		private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

		private readonly INavigationService _navigationService;

		private readonly IKycDialogService _profileDialogService;

		private readonly ITopViewModelService _topViewModelService;

		public KycDialogManager(IKycProfileStatusProvider kycProfileStatusProvider, IKycDialogService profileDialogService, ITopViewModelService topViewModelService, INavigationService navigationService)
		{
			_kycProfileStatusProvider = kycProfileStatusProvider;

			_profileDialogService = profileDialogService;
			_topViewModelService = topViewModelService;
			_navigationService = navigationService;
			_kycProfileStatusProvider.Changed += TryShowDialog;
			ShowDialogAndPersistStatusIfNeeded();
		}

		private Status KycProfileStatus => _kycProfileStatusProvider.Status;

		private void ShowDialogAndPersistStatusIfNeeded()
		{
			if (_kycProfileStatusProvider.IsStatusChanged)
			{
				TryShowDialog();
				_kycProfileStatusProvider.StoreStatus();
			}
		}

		// This is async void because it is an event handler, so an exception from here, including
		// the out-of-range case, never reaches the caller. It returns early while the provider is
		// not ready, because reading Status then throws.
		private async void TryShowDialog()
		{
			if (_kycProfileStatusProvider.IsNotReady())
			{
				return;
			}
			switch (KycProfileStatus)
			{
			case Status.Valid:
				await _profileDialogService.ShowProfileValidatedDialogAsync();
				break;
			case Status.Invalid:
				await _profileDialogService.ShowProfileRejectedDialogAsync();
				break;
			case Status.Submitted:
				await _profileDialogService.ShowProfileSubmittedDialogAsync();
				TryToCloseActivateAccountViewModel();
				break;
			case Status.Initiated:
			case Status.None:
				break;
			default:
				throw new ArgumentOutOfRangeException("KycProfileStatus", KycProfileStatus, null);
			}
		}

		private void TryToCloseActivateAccountViewModel()
		{
			// The screen is closed only when the top navigatable view model is an activate-account
			// one, and only after the submitted dialog completes.
			if (_topViewModelService.NavigatableViewModel is IActivateAccountViewModel viewModel)
			{
				_navigationService.TryDisposeAndClose(viewModel);
			}
		}

		public void Dispose()
		{
			_kycProfileStatusProvider.Changed -= TryShowDialog;
		}
	}
}
