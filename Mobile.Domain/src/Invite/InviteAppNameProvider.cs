/*
 * Keeps the stored invite tab name in step with sponsor settings and the current culture. Sponsor
 * info changes, sponsor readiness changes and culture changes all go through one update method.
 * That method picks the partner tab name when the sponsor settings ask to show the partner profile
 * section, and the plain invite name otherwise. It stores the name and raises InviteAppNameChanged
 * only when the name differs. GetAppName only reads the stored value, so it returns whatever the
 * last update wrote.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Domain.Localization;
using Mobile.Domain.Persistence;
using Mobile.Domain.Social;

namespace Mobile.Domain.Invite
{
	[Export(typeof(IInviteAppNameProvider))]
	public class InviteAppNameProvider : IInviteAppNameProvider, ICurrentCultureChangedListener
	{
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IInviteAppNamePersistenceService _persistenceService;
		private readonly ISponsorInfoRepository _sponsorInfoRepository;

		public InviteAppNameProvider(
			ICurrentCultureService currentCultureService,
			ISponsorInfoRepository sponsorInfoRepository,
			IInviteAppNamePersistenceService persistenceService)
		{
			_currentCultureService = currentCultureService;
			_sponsorInfoRepository = sponsorInfoRepository;
			_persistenceService = persistenceService;

			_sponsorInfoRepository.SponsorInfoChanged += UpdateAndRaiseInviteAppNameChanged;
			_sponsorInfoRepository.IsReadyChanged += UpdateAndRaiseInviteAppNameChanged;

			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
		}

		public void OnCurrentCultureChanged()
		{
			UpdateAndRaiseInviteAppNameChanged();
		}

		public string GetAppName() => _persistenceService.InviteAppName;

		public event Action InviteAppNameChanged;

		private void UpdateAndRaiseInviteAppNameChanged()
		{
			// Until sponsor info is ready nothing is written, so the stored name stays as it was.
			// After that, a null SponsorInfo or SponsorSettings counts as not showing the partner
			// section.
			if (_sponsorInfoRepository.IsReady == false) return;

			var newAppName = _sponsorInfoRepository.SponsorInfo?.SponsorSettings?.ShowMyPartnerProfileSection == true
				? MobileStrings.PartnerInviteTabName
				: MobileStrings.InviteAppName;

			if (_persistenceService.InviteAppName == newAppName) return;
			_persistenceService.InviteAppName = newAppName;
			InviteAppNameChanged?.Raise();
		}

		public void Dispose()
		{
			_sponsorInfoRepository.SponsorInfoChanged -= UpdateAndRaiseInviteAppNameChanged;
			_sponsorInfoRepository.IsReadyChanged -= UpdateAndRaiseInviteAppNameChanged;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
		}
	}
}
