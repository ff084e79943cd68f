/*
 * Builds the list of products a user can sponsor: the platform first, then strategies, shared
 * charts and algo infos loaded concurrently. Loading runs through a singular async operation that
 * the constructor starts. The operation is restarted whenever a ProtoSLAlgoHasChangesEvent arrives
 * over the CId communicator, which also raises AvailableItemsChanged. Each load clears the
 * collection before refilling it. Dispose unregisters the callback, disposes the operation and
 * then the products.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Automate;
using Mobile.Infrastructure.Chart.SharedCharts;
using Mobile.Infrastructure.Repositories.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	[Export(typeof(ISponsorProductsRepository), InstanceKind.Transient)]
	public class SponsorProductsRepository : ISponsorProductsRepository
	{
		private readonly IAlgoInfosLoader _algoInfosLoader;
		private readonly ISingularAsyncOperation _asyncOperation;
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IFilteredStrategyProviderLoader _filteredStrategyProviderLoader;
		private readonly IRepositoryItemsCollection<ISponsorProduct> _products;
		private readonly ISharedChartLoader _sharedChartLoader;
		private readonly IFactory<Domain.Automate.AlgoInfo, ISponsorProductAlgoInfo> _sponsorProductAlgoInfoFactory;
		private readonly IFactory<ISponsorProductPlatform> _sponsorProductPlatformFactory;
		private readonly IFactory<ISharedChart, ISponsorProductSharedChart> _sponsorProductSharedChartFactory;
		private readonly IFactory<IStrategyProvider, ISponsorProductStrategy> _sponsorProductStrategyFactory;

		public SponsorProductsRepository(IFactory<ISponsorProductPlatform> sponsorProductPlatformFactory,
			IFilteredStrategyProviderLoader filteredStrategyProviderLoader,
			IFactory<IStrategyProvider, ISponsorProductStrategy> sponsorProductStrategyFactory,
			ISharedChartLoader sharedChartLoader,
			IFactory<ISharedChart, ISponsorProductSharedChart> sponsorProductSharedChartFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, IAlgoInfosLoader algoInfosLoader,
			IFactory<Domain.Automate.AlgoInfo, ISponsorProductAlgoInfo> sponsorProductAlgoInfoFactory,
			ICIdCommunicator cIdCommunicator)
		{
			_sponsorProductPlatformFactory = sponsorProductPlatformFactory;
			_filteredStrategyProviderLoader = filteredStrategyProviderLoader;
			_sponsorProductStrategyFactory = sponsorProductStrategyFactory;
			_sharedChartLoader = sharedChartLoader;
			_sponsorProductSharedChartFactory = sponsorProductSharedChartFactory;
			_algoInfosLoader = algoInfosLoader;
			_sponsorProductAlgoInfoFactory = sponsorProductAlgoInfoFactory;
			_cIdCommunicator = cIdCommunicator;
			_products = new RepositoryItemsCollection<ISponsorProduct>(ThreadKind.ViewModelOrHigher);
			_cIdCommunicator.RegisterCallback<ProtoSLAlgoHasChangesEvent>(OnAlgoHasChanges);
			// The operation is started at once, so loading begins as soon as the repository is
			// constructed, without any call from the consumer.
			_asyncOperation = singularAsyncOperationFactory.Create(nameof(SponsorProductsRepository), LoadItems);
			_asyncOperation.Start();
		}

		public IRepositoryItems<ISponsorProduct> Products => _products;
		public event Action AvailableItemsChanged;

		/// <summary>
		/// AvailableItemsChanged is raised before the reload is started, so handlers run while the
		/// previous list is still in place.
		/// </summary>
		private void OnAlgoHasChanges(ProtoSLAlgoHasChangesEvent arg1, string arg2)
		{
			AvailableItemsChanged.Raise();
			_asyncOperation.Start();
		}

		/// <summary>
		/// Clearing and adding the platform happen before the first await, so the list briefly
		/// holds only the platform. The three loaders then run side by side, and each adds items as
		/// its result arrives. After the platform, the order therefore follows completion, and
		/// shared charts may appear ahead of strategies, for example.
		/// </summary>
		private async Task LoadItems(IPublicCancellationToken publicCancellationToken)
		{
			_products.Clear();
			_products.Add(_sponsorProductPlatformFactory.Create());
			var strategiesTask = LoadStrategies(publicCancellationToken);
			var sharedChartsTask = LoadSharedCharts(publicCancellationToken);
			var infosTask = LoadInfos(publicCancellationToken);
			await Task.WhenAll(strategiesTask, sharedChartsTask, infosTask);
		}

		private async Task LoadStrategies(IPublicCancellationToken publicCancellationToken)
		{
			var tryResult = await _filteredStrategyProviderLoader.LoadForSponsorAsync(publicCancellationToken.SystemThreadingToken);
			// A result that is not a success adds nothing, leaving that category out while the
			// other categories still fill in.
			if (tryResult.IsSuccess)
			{
				foreach (var strategyProvider in tryResult.Value)
				{
					_products.Add(_sponsorProductStrategyFactory.Create(strategyProvider));
				}
			}
		}

		private async Task LoadSharedCharts(IPublicCancellationToken publicCancellationToken)
		{
			TryResult<IReadOnlyCollection<ISharedChart>> tryResult = await _sharedChartLoader.LoadForSponsorAsync(publicCancellationToken);
			if (tryResult.IsSuccess)
			{
				foreach (var sharedChart in tryResult.Value)
				{
					_products.Add(_sponsorProductSharedChartFactory.Create(sharedChart));
				}
			}
		}

		private async Task LoadInfos(IPublicCancellationToken cancellationToken)
		{
			// Algo infos come as a list by nickname for the sponsor, whereas the persistence
			// service loads a single one by id.
			var tryResult = await _algoInfosLoader.LoadListByNicknameForSponsorAsync(cancellationToken);
			if (tryResult.IsSuccess)
			{
				foreach (var algoInfo in tryResult.Value)
				{
					_products.Add(_sponsorProductAlgoInfoFactory.Create(algoInfo));
				}
			}
		}

		/// <summary>
		/// Unregistering the callback first keeps an algo-change event from restarting the
		/// operation after it has been disposed.
		/// </summary>
		public void Dispose()
		{
			_cIdCommunicator.UnregisterCallback<ProtoSLAlgoHasChangesEvent>(OnAlgoHasChanges);
			_asyncOperation.Dispose();
			_products.DisposeAll();
		}
	}
}
