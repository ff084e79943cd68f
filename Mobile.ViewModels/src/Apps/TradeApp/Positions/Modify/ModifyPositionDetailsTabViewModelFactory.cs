/*
 * Builds a details-tab view model for one position by joining the caller's position context and
 * position view model with seven services that this factory holds. The factory keeps no state
 * beyond those services, so each Create call returns a new tab view model that shares the same
 * service instances.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
	/// <summary>
	/// Exported with InstanceKind.Single under IModifyPositionDetailsTabViewModelFactory, so
	/// consumers that resolve that interface reach this instance and the services captured below.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IModifyPositionDetailsTabViewModelFactory))]
	public class ModifyPositionDetailsTabViewModelFactory : IModifyPositionDetailsTabViewModelFactory
	{
		private readonly IPositionDetailsCardsViewModelFactory _cardsViewModelFactory;
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
		private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
		private readonly IValidationAdapterFactory _validationAdapterFactory;
		private readonly IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> _sharePositionToolbarItemViewModelFactory;
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

		public ModifyPositionDetailsTabViewModelFactory(
			IPositionDetailsCardsViewModelFactory cardsViewModelFactory,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
			IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository, 
			ITabletFullScreenChartContext tabletFullScreenChartContext, 
			IValidationAdapterFactory validationAdapterFactory,
			IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory, 
			IBrokerConfigurationRepository brokerConfigurationRepository)
		{
			_cardsViewModelFactory = cardsViewModelFactory;
			_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
			_highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
			_tabletFullScreenChartContext = tabletFullScreenChartContext;
			_validationAdapterFactory = validationAdapterFactory;
			_sharePositionToolbarItemViewModelFactory = sharePositionToolbarItemViewModelFactory;
			_brokerConfigurationRepository = brokerConfigurationRepository;
		}

		/// <summary>
		/// Both arguments come from the caller for each position; nothing here checks them for
		/// null, so they reach the tab view model constructor as given.
		/// </summary>
		public IModifyPositionDetailsTabViewModel Create(IPositionContext positionContext, IPositionContextViewModel positionContextViewModel)
		{
			// The argument order must match the ModifyPositionDetailsTabViewModel constructor: the
			// cards factory first, then the two position arguments, then the remaining services.
			return new ModifyPositionDetailsTabViewModel(
				_cardsViewModelFactory, 
				positionContext, 
				positionContextViewModel, 
				_brokerSpecificStringsProvider,
				_highlightedChartPriceScrollableItemsRepository,
				_tabletFullScreenChartContext, 
				_validationAdapterFactory,
				_sharePositionToolbarItemViewModelFactory,
				_brokerConfigurationRepository);
		}
	}
}
