/*
 * Chooses the app view-model type shown at start-up. With the bottom menu disabled it is always
 * the trade app. Otherwise it is the last shown app persisted by ILastShownAppPersistenceService.
 */
using System;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation
{
	[Export(typeof(IInitialAppTypeProvider), InstanceKind.Prototype)]
	public class InitialAppTypeProvider : IInitialAppTypeProvider
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ILastShownAppPersistenceService _lastShownAppPersistenceService;

		public InitialAppTypeProvider(IBrokerConfigurationRepository brokerConfigurationRepository, ILastShownAppPersistenceService lastShownAppPersistenceService)
		{
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_lastShownAppPersistenceService = lastShownAppPersistenceService;
		}

		/// <summary>
		/// Evaluated on every read, so a change in broker configuration or in the saved app takes
		/// effect the next time it is read.
		/// </summary>
		public Type AppType
		{
			get
			{
				//    menu is disabled, return watchlist app
				if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
				{
					return typeof(TradeAppViewModel);
				}


				//    return last shown app
				return _lastShownAppPersistenceService.AppKind.ToViewModelType();
			}
		}
	}
}
