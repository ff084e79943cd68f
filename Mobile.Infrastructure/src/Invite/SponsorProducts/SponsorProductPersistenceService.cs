/*
 * Keeps the selected sponsor product, as a type and an id, in the memento that the base class
 * provides for the current user. It also rebuilds the product object from that selection.
 * SetSelectedProduct writes both fields and raises SelectedItemChanged.
 * CreateSelectedSponsorProductAsync reads them back, loads the strategy, shared chart or algo info
 * by id through the matching loader, and wraps the result with the matching factory. When a load
 * does not succeed, the stored selection is reset to the platform and a platform product is
 * returned. UserChanged is raised when the base class reports that the current user's memento has
 * changed.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Automate;
using Mobile.Infrastructure.Chart.SharedCharts;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Repositories.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	[Export(typeof(ISponsorProductPersistenceService), InstanceKind.Single)]
	public class SponsorProductPersistenceService : PerPellaroPersistenceServiceBase<SponsorProductMemento>, ISponsorProductPersistenceService
	{
		private readonly IAlgoInfosLoader _algoInfosLoader;
		private readonly IFilteredStrategyProviderLoader _filteredStrategyProviderLoader;
		private readonly ISharedChartLoader _sharedChartLoader;
		private readonly IFactory<Domain.Automate.AlgoInfo, ISponsorProductAlgoInfo> _sponsorProductAlgoInfoFactory;
		private readonly IFactory<ISponsorProductPlatform> _sponsorProductPlatformFactory;
		private readonly IFactory<ISharedChart, ISponsorProductSharedChart> _sponsorProductSharedChartFactory;
		private readonly IFactory<IStrategyProvider, ISponsorProductStrategy> _sponsorProductStrategyFactory;

		public SponsorProductPersistenceService(SponsorProductPerPellaroMemento sponsorProductPerPellaroMemento,
			ICIdMainConnectionStatusProvider cIdLoggedInUserService, IMementoFactory mementoFactory,
			IFactory<ISponsorProductPlatform> sponsorProductPlatformFactory,
			IFactory<IStrategyProvider, ISponsorProductStrategy> sponsorProductStrategyFactory,
			IFactory<ISharedChart, ISponsorProductSharedChart> sponsorProductSharedChartFactory,
			IFilteredStrategyProviderLoader filteredStrategyProviderLoader, ISharedChartLoader sharedChartLoader,
			IAlgoInfosLoader algoInfosLoader, IFactory<Domain.Automate.AlgoInfo, ISponsorProductAlgoInfo> sponsorProductAlgoInfoFactory)
			: base(sponsorProductPerPellaroMemento, cIdLoggedInUserService, mementoFactory)
		{
			_sponsorProductPlatformFactory = sponsorProductPlatformFactory;
			_sponsorProductStrategyFactory = sponsorProductStrategyFactory;
			_sponsorProductSharedChartFactory = sponsorProductSharedChartFactory;
			_filteredStrategyProviderLoader = filteredStrategyProviderLoader;
			_sharedChartLoader = sharedChartLoader;
			_algoInfosLoader = algoInfosLoader;
			_sponsorProductAlgoInfoFactory = sponsorProductAlgoInfoFactory;
		}

		public event Action UserChanged;
		public event Action<ISponsorProduct> SelectedItemChanged;
		/// <summary>
		/// Both selection properties are read from MementoForCurrentUser on every access rather
		/// than cached here.
		/// </summary>
		public SponsorProductType SelectedProductType => MementoForCurrentUser.SelectedProductType;
		public long SelectedProductId => MementoForCurrentUser.SelectedProductId;

		/// <summary>
		/// Only the type and the id are stored, not the product object itself. Both are written
		/// before the event is raised, so handlers see a consistent pair.
		/// </summary>
		public void SetSelectedProduct(ISponsorProduct product)
		{
			MementoForCurrentUser.SelectedProductType = product.ProductType;
			MementoForCurrentUser.SelectedProductId = product.Id;
			SelectedItemChanged.Raise(product);
		}

		/// <summary>
		/// Platform needs no loading. Strategy additionally requires an Active provider. For
		/// example, a stored Strategy with id 42 that loads but is not active resets the memento to
		/// Platform with id 0 and returns a platform product, so the next call goes straight to the
		/// Platform case.
		/// </summary>
		public async Task<ISponsorProduct> CreateSelectedSponsorProductAsync(IPublicCancellationToken publicCancellationToken)
		{
			switch (SelectedProductType)
			{
				case SponsorProductType.Platform:
				{
					return _sponsorProductPlatformFactory.Create();
				}
				case SponsorProductType.Strategy:
				{
					// The strategy loader takes the underlying SystemThreadingToken, while the
					// shared-chart and algo loaders take the public token itself.
					var tryResult = await _filteredStrategyProviderLoader.LoadAsync(SelectedProductId,
						publicCancellationToken.SystemThreadingToken);
					if (tryResult.IsSuccess && tryResult.Value.NotNull().Status == StrategyProviderStatus.Active)
						return _sponsorProductStrategyFactory.Create(tryResult.Value.NotNull());
					// Resetting the memento makes the fallback stick, so later calls do not retry
					// the load. The reset does not raise SelectedItemChanged.
					MementoForCurrentUser.SelectedProductType = SponsorProductType.Platform;
					MementoForCurrentUser.SelectedProductId = 0;
					return _sponsorProductPlatformFactory.Create();
				}
				case SponsorProductType.SharedChart:
				{
					var tryResult = await _sharedChartLoader.LoadAsync(SelectedProductId, publicCancellationToken);
					if (tryResult.IsSuccess)
						return _sponsorProductSharedChartFactory.Create(tryResult.Value.NotNull());
					// A shared chart that fails to load falls back in the same way, to Platform
					// with id 0.
					MementoForCurrentUser.SelectedProductType = SponsorProductType.Platform;
					MementoForCurrentUser.SelectedProductId = 0;
					return _sponsorProductPlatformFactory.Create();
				}
				case SponsorProductType.Algo:
				{
					var tryResult = await _algoInfosLoader.LoadByIdForSponsorAsync(SelectedProductId, publicCancellationToken);
					if (tryResult.IsSuccess)
						return _sponsorProductAlgoInfoFactory.Create(tryResult.Value.NotNull());
					// Failed algo-info loads follow the same fallback to Platform with id 0.
					MementoForCurrentUser.SelectedProductType = SponsorProductType.Platform;
					MementoForCurrentUser.SelectedProductId = 0;
					return _sponsorProductPlatformFactory.Create();
				}
			}

			// Reached only when the stored type matches none of the four cases above.
			throw new InvalidOperationException("Unknown sponsor product type");
		}

		/// <summary>
		/// Surfaces the base class's notification as UserChanged, so listeners can re-read the
		/// selection of the new user.
		/// </summary>
		protected override void OnMementoForCurrentUserChanged()
		{
			UserChanged.Raise();
		}
	}
}
