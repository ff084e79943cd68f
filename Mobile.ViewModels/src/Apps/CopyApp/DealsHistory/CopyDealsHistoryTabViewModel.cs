/*
 * Builds the history tab from one deals loader created for the context's follower. The loader's
 * items feed two things: a view-model collection exposed on the UI thread, and a running
 * net-profit total. The loader itself drives the loading status. All five disposables are owned
 * here and released in Dispose, with dependents going before the loader they read from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
	/// <summary>
	/// The follower's recent closing deals with their summed net P&amp;L; amounts are in the
	/// strategy provider's deposit currency.
	/// </summary>
	public class CopyDealsHistoryTabViewModel : ViewModel, ICopyDealsHistoryTabViewModel
	{
		private readonly ICopyDealsLoader _loader;
		private readonly IViewModelCollection<ICopyDealViewModel> _dealViewModels;

		public CopyDealsHistoryTabViewModel(IFollowerContext followerContext,
			ICopyFollowerDealsLoaderFactory copyFollowerDealsLoaderFactory,
			ICopyDealViewModelFactory copyDealViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory)
		{
			var follower = followerContext.Follower;
			// follower.StrategyProvider must be set; only its Details may be null.
			var details = follower.StrategyProvider.Details;
			// Missing details fall back to an empty currency name with 2 digits. Every deal is
			// then formatted with this one shared provider currency.
			IAssetInfo providerCurrencyInfo = new AssetInfo(0, details?.DepositCurrency ?? string.Empty, details?.DepositCurrencyDigits ?? 2);

			_loader = copyFollowerDealsLoaderFactory.Create(follower);
			// Each deal gets its view model from the factory, together with the shared currency
			// info captured above.
			_dealViewModels = viewModelCollectionFactory.Create(_loader.Items, deal => copyDealViewModelFactory.Create(deal, providerCurrencyInfo));
			Items = _dealViewModels.AsUIThreadCollection();
			// The total reads the loader items directly rather than the deal view models.
			RealizedPL = new RealizedPnLValueSource(_loader.Items).ToThreadSafeViewModel();
			LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_loader);
		}

		public UIThreadCollection<ICopyDealViewModel> Items { get; }

		public IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }

		public ILoadingStatusViewModel LoadingStatusViewModel { get; }

		public string Title => MobileStrings.History;

		public string AnalyticScreenId => "CopyHistory";

		public string TabInfoMessage => null;

		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => Array.Empty<IToolbarItemViewModel>();

		public void Dispose()
		{
			// Consumers are disposed first and the loader last, so nothing still listens to the
			// loader's items when it goes.
			LoadingStatusViewModel.Dispose();
			RealizedPL.Dispose();
			Items.Dispose();
			_dealViewModels.Dispose();
			_loader.Dispose();
		}

		/// <summary>
		/// Sum of the deals' net profits; a deal that closed no position adds nothing.
		/// </summary>
		private sealed class RealizedPnLValueSource : ValueSourcePerDependency<decimal>
		{
			private readonly IRepositoryItems<ICopyDeal> _deals;

			public RealizedPnLValueSource(IRepositoryItems<ICopyDeal> deals) : base(ThreadKind.Any)
			{
				_deals = deals;
				// Invalidate is subscribed here, so each change to the deal list invalidates the
				// current sum.
				_deals.Changed += Invalidate;
			}

			/// <summary>
			/// For example, deals with net profits 10 and -4 plus one deal without a close detail
			/// sum to 6.
			/// </summary>
			protected override decimal CalculateValue() => _deals.Sum(deal => deal.ClosePositionDetail?.NetProfit ?? 0);

			public override void Dispose()
			{
				// Unsubscribing before base disposal stops the loader's item list from keeping
				// this source referenced through the event.
				_deals.Changed -= Invalidate;
				base.Dispose();
			}
		}
	}
}
