/*
 * Creates ChartSymbolSelectorItemViewModel rows from the symbol, symbol context and chart context
 * given per call, plus the recent-symbols service and command factory it received once.
 */
#nullable enable
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.RecentSymbols;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
	[Export(InstanceKind.Default, typeof(IChartSymbolSelectorItemViewModelFactory))]
	public sealed class ChartSymbolSelectorItemViewModelFactory : IChartSymbolSelectorItemViewModelFactory
	{
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
		private readonly IRecentSymbolsPersistenceService _recentSymbolsPersistenceService;

		public ChartSymbolSelectorItemViewModelFactory(IRecentSymbolsPersistenceService recentSymbolsPersistenceService,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_recentSymbolsPersistenceService = recentSymbolsPersistenceService;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		/// <summary>
		/// Each new row subscribes to the given symbol context, so the list holding it must dispose
		/// it, as ChartSymbolSelectorSheetViewModel does when it rebuilds its rows.
		/// </summary>
		public IChartSymbolSelectorItemViewModel Create(ISymbol symbolModel, ISymbolContext symbolContext,
			IThreadSafeChartContext threadSafeChartContext)
		{
			return new ChartSymbolSelectorItemViewModel(
				symbolModel,
				symbolContext,
				threadSafeChartContext,
				_recentSymbolsPersistenceService,
				_mobileRelayCommandFactory);
		}
	}
}
