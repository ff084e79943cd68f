/*
 * Feeds the chart's symbol selector sheet: a list of rows built from a recent-symbols value
 * source, and a find command that opens symbol search. Each time the source reports invalidation,
 * the list is rebuilt from scratch and the old rows are disposed first. Search runs as a singular
 * async operation; once a symbol is picked, it waits for the repository, looks the model up by id,
 * makes it current and records it as recent. The class is exported per container.
 */
#nullable enable
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Symbols.RecentSymbols;
using Mobile.ViewModels.Apps.TradeApp.FindSymbol;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
	[Export(InstanceKind.PerContainer, typeof(IChartSymbolSelectorSheetViewModel))]
	public class ChartSymbolSelectorSheetViewModel : ViewModel, IChartSymbolSelectorSheetViewModel
	{
		private readonly ISingularAsyncOperation _findSymbolOperation;
		private readonly IFindSymbolService _findSymbolService;
		private readonly IRecentSymbolsPersistenceService _recentSymbolsPersistenceService;
		private readonly ISymbolContext _symbolContext;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IRecentSymbolSelectorSymbolsValueSource _symbolsValueSource;
		private readonly IThreadSafeChartContext _threadSafeChartContext;
		private readonly IChartSymbolSelectorItemViewModelFactory _viewModelFactory;
		/// <summary>
		/// Backing list, exposed to views only through the UI-thread wrapper in Symbols.
		/// </summary>
		private readonly IList<IChartSymbolSelectorItemViewModel> _symbols = new ObservableCollection<IChartSymbolSelectorItemViewModel>();

		public ChartSymbolSelectorSheetViewModel(
			ISymbolContext symbolContext,
			IThreadSafeChartContext threadSafeChartContext,
			IChartSymbolSelectorItemViewModelFactory viewModelFactory,
			IFactory<ISymbolContext, IRecentSymbolSelectorSymbolsValueSource> symbolSelectorSymbolsValueSourceFactory,
			ISymbolRepository symbolRepository,
			IRecentSymbolsPersistenceService recentSymbolsPersistenceService,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IFindSymbolService findSymbolService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_symbolContext = symbolContext;
			_threadSafeChartContext = threadSafeChartContext;
			_symbolRepository = symbolRepository;
			_recentSymbolsPersistenceService = recentSymbolsPersistenceService;
			_findSymbolService = findSymbolService;
			_viewModelFactory = viewModelFactory;
			// The source is built for this symbol context, and the rows are created from its
			// value.
			_symbolsValueSource = symbolSelectorSymbolsValueSourceFactory.Create(_symbolContext);

			Symbols = _symbols.AsUIThreadCollection();

			FindSymbolCommand = mobileRelayCommandFactory.Create(ExecuteFindSymbol);
			_findSymbolOperation = singularAsyncOperationFactory.Create(nameof(ChartSymbolSelectorSheetViewModel), ExecuteFindSymbolAsync);
			_symbolsValueSource.Invalidated += RefreshSymbols;
			// Called once here so the list is filled before any invalidation arrives.
			RefreshSymbols();
		}

		public IUIThreadCollection<IChartSymbolSelectorItemViewModel> Symbols { get; }

		public IMobileCommand FindSymbolCommand { get; }

		/// <summary>
		/// Nothing changes if the search returns null or the lookup fails. The recorded name comes
		/// from the search result, not from the repository model.
		/// </summary>
		private async Task ExecuteFindSymbolAsync(IPublicCancellationToken token)
		{
			var symbol = await _findSymbolService.FindSymbolAsync();
			if (symbol is not null)
			{
				await _symbolRepository.ReadyAsync();
				var promiseResult = await _symbolRepository.GetSymbolModelById(symbol.Id);
				if (promiseResult.Succeed)
				{
					// NotNull asserts that a successful result carries a model.
					_symbolContext.Value = promiseResult.SymbolModel.NotNull();
					_recentSymbolsPersistenceService.Add(symbol.Name);
				}
			}
		}

		private void ExecuteFindSymbol()
		{
			// The sheet is closed right after the search starts, without waiting for it to finish.
			_findSymbolOperation.Start();
			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
		}

		private void RefreshSymbols()
		{
			// A null source value is treated as empty, so every row is removed.
			var symbolsList = _symbolsValueSource.Value ?? Array.Empty<ISymbol>();
			// Rows are disposed before they are cleared so each one detaches its symbol context
			// handler.
			_symbols.DisposeAll();
			_symbols.Clear();
			_symbols.AddRange(symbolsList.Select(symbol =>
				_viewModelFactory.Create(symbol, _symbolContext, _threadSafeChartContext)));
		}

		/// <summary>
		/// The search is stopped and the source unsubscribed before the rows are disposed, so no
		/// refresh can rebuild rows during teardown.
		/// </summary>
		public virtual void Dispose()
		{
			_findSymbolOperation.Dispose();
			FindSymbolCommand.Dispose();
			_symbolsValueSource.Invalidated -= RefreshSymbols;
			_symbols.DisposeAll();
			_symbolsValueSource.Dispose();
		}
	}
}
