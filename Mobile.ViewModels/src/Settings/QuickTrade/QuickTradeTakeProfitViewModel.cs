/*
 * Take profit settings for quick trade: the shared protection view model with bounds 500000 and
 * 0.1 passed to its base. Its enabled state is seeded from the take profit settings service and
 * written back to it.
 */
using Mobile.ViewModels.Settings.QuickTrade.Validation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	[Export(typeof(IQuickTradeTakeProfitViewModel), InstanceKind.Instance)]
	public class QuickTradeTakeProfitViewModel : QuickTradeProtectionViewModel, IQuickTradeTakeProfitViewModel
	{
		private readonly IQuickTradeTakeProfitSettingsService _quickTradeTakeProfitSettingsService;

		public QuickTradeTakeProfitViewModel(IQuickTradeTakeProfitViewModelValidator validator,
			IQuickTradeTakeProfitSettingsService quickTradeTakeProfitSettingsService,
			IValidationAdapterFactory validationAdapterFactory)
			: base(validator,
			validationAdapterFactory,
			quickTradeTakeProfitSettingsService,
			500000m,
			0.1m)
		{
			_quickTradeTakeProfitSettingsService = quickTradeTakeProfitSettingsService;
			// Set after the service field is assigned, because OnIsEnabledChanged writes to that
			// service.
			IsEnabled = _quickTradeTakeProfitSettingsService.IsEnabled;
		}

		protected override void OnIsEnabledChanged()
		{
			// The base handles the change before the new state is saved to the service.
			base.OnIsEnabledChanged();
			_quickTradeTakeProfitSettingsService.IsEnabled = IsEnabled;
		}
	}
}
