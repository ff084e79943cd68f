/*
 * Backs one row in the chart's symbol selector list. Its title is the symbol's name, and it counts
 * as selected when the shared symbol context holds this exact instance, compared by reference, so
 * an equal but separate object does not match. A click makes the symbol current, records its name
 * as recent and closes the sheet. Selection refreshes on every symbol context change until Dispose
 * detaches it.
 */
#nullable enable
using Core.Binding.Core;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.Domain.Symbols.RecentSymbols;
using Mobile.ViewModels.Instrumentation.Threading;
namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
	public sealed class ChartSymbolSelectorItemViewModel : ViewModel, IChartSymbolSelectorItemViewModel
	{
		private readonly ICalculatedField<bool> _isSelected;
		private readonly IRecentSymbolsPersistenceService _recentSymbolsPersistenceService;
		private readonly ISymbolContext _symbolContext;
		private readonly ISymbol _symbolModel;
		private readonly IThreadSafeChartContext _threadSafeChartContext;
		private readonly ICalculatedField<string> _title;

		public ChartSymbolSelectorItemViewModel(
			ISymbol symbolModel,
			ISymbolContext symbolContext,
			IThreadSafeChartContext threadSafeChartContext,
			IRecentSymbolsPersistenceService recentSymbolsPersistenceService,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_symbolModel = symbolModel;
			_symbolContext = symbolContext;
			_threadSafeChartContext = threadSafeChartContext;
			_recentSymbolsPersistenceService = recentSymbolsPersistenceService;

			_title = this.CreateCalculatedField(nameof(SymbolName), () => _symbolModel.Name);
			_isSelected = this.CreateCalculatedField(nameof(IsSelected), () => ReferenceEquals(_symbolContext.Value, _symbolModel));
			ClickCommand = mobileRelayCommandFactory.Create(ExecuteClick);
			// Only the selection field is tied to a change source; the title is never refreshed by
			// this class.
			_symbolContext.ValueChanged += _isSelected.Refresh;
		}

		public string SymbolName => _title.Value;

		public bool IsSelected => _isSelected.Value;

		public IMobileCommand ClickCommand { get; }

		private void ExecuteClick()
		{
			// Setting the context raises ValueChanged, so this row and every other live row
			// recompute their selection.
			_symbolContext.Value = _symbolModel;
			_recentSymbolsPersistenceService.Add(_symbolModel.Name);
			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
		}

		public void Dispose()
		{
			_symbolContext.ValueChanged -= _isSelected.Refresh;
			ClickCommand.Dispose();
		}
	}
}
