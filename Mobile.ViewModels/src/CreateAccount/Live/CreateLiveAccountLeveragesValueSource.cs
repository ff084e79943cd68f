/*
 * Supplies the leverage choices for the live-account form as one shared instance, calculated on
 * the main thread. It starts from the allowed leverages in the GUI settings section. When profile
 * management is available but the appropriateness test is not passed, it runs that list through
 * the appropriateness filter. An invalidation from either source triggers a recalculation, so the
 * list follows changes in availability or in the test result.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.CreateAccount.Live
{
	[Export(typeof(ICreateLiveAccountLeveragesValueSource), InstanceKind.SingleInstance)]
	public class CreateLiveAccountLeveragesValueSource : ValueSource<int[]>, ICreateLiveAccountLeveragesValueSource
	{
		private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
		private readonly IAppropriatenessTestLeveragesFilter _appropriatenessTestLeveragesFilter;
		private readonly ICIdGuiSettingsStorage _guiSettingsStorage;
		private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;

		public CreateLiveAccountLeveragesValueSource(ICIdGuiSettingsStorage guiSettingsStorage,
			IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
			IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource,
			IAppropriatenessTestLeveragesFilter appropriatenessTestLeveragesFilter) : base(ThreadKind.MainThread)
		{
			_guiSettingsStorage = guiSettingsStorage;
			_profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
			_appropriatenessPassValueSource = appropriatenessPassValueSource;
			_appropriatenessTestLeveragesFilter = appropriatenessTestLeveragesFilter;
			_profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;
			_appropriatenessPassValueSource.Invalidated += OnAppropriatenessPassValueSourceInvalidated;
		}

		private void OnAppropriatenessPassValueSourceInvalidated()
		{
			Invalidate();
		}

		private void OnProfileManagementAvailabilityValueSourceInvalidated()
		{
			Invalidate();
		}
		
		protected override int[] CalculateValue()
		{
			var leverages = _guiSettingsStorage.GetSection<Core.GuiSettings.Model.LeveragesSettingsSection>().AllowedLeverages;
			// Both checks compare nullable values. Availability must be exactly true, while a pass
			// of false or null both count as not passed. Example: available true and pass null
			// applies the filter; available null returns the settings list unfiltered.
			if (_profileManagementAvailabilityValueSource.Value == true && _appropriatenessPassValueSource.Value != true)
			{
				leverages = _appropriatenessTestLeveragesFilter.Filter(leverages);
			}

			return leverages;
		}
	}
}
