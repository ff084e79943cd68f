/*
 * Throttles a storage-failure error dialog so that it is shown at most once per minute, measured
 * against the local UTC clock.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System;

namespace Mobile.Infrastructure.Application
{
	[Export(InstanceKind.Singleton, typeof(IPersistenceErrorService))]
	public class PersistenceErrorService : IPersistenceErrorService
	{
		private const int SecondsInMinute = 60;

		private readonly IDialogService _dialogService;
		private readonly ILocalTimeService _localTimeService;
		private DateTime _lastDialogDataTime;

		public PersistenceErrorService(
			IDialogService dialogService,
			ILocalTimeService localTimeService)
		{
			_dialogService = dialogService;
			_localTimeService = localTimeService;
		}

		public void ShowDialogIfNeeded()
		{
			var currentTime = _localTimeService.LocalUtcNow;
			// _lastDialogDataTime starts at DateTime.MinValue, so the first call shows the dialog;
			// after a dialog at time t, calls before t plus 60 seconds are skipped.
			if (currentTime >= _lastDialogDataTime.AddSeconds(SecondsInMinute))
			{
				_lastDialogDataTime = currentTime;

				// The dialog task is not awaited, so the call returns at once, with the timestamp
				// already updated.
				_dialogService.ShowModalConfirmationAsync(
					MobileStrings.Error, MobileStrings.TheApplicationCanNotSaveDataToTheStorage, MobileStrings.Close, null, PublicCancellationToken.None);
			}
		}

	}
}
