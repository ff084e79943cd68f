/*
 * Header for one symbol's history. Reads and writes go to the storage's settings for the symbol
 * context's current name, looked up again on each call. SortBy and SortingType come from
 * calculated fields. These are refreshed when the storage reports a sorting change for that same
 * symbol name. Changes reported for other symbols leave this header untouched.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
	[Export(InstanceKind.Transient, typeof(ISymbolHistoryTabHeaderViewModel))]
	public class SymbolHistoryTabHeaderViewModel : HistoryTabHeaderViewModelBase, ISymbolHistoryTabHeaderViewModel
	{
		private readonly ICalculatedField<HistoryFilterSortByOptions> _activeSortingField;
		private readonly ICalculatedField<HistoryFilterSortingType> _activeSortingTypeField;
		private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
		private readonly ISymbolContext _symbolContext;

		public SymbolHistoryTabHeaderViewModel(ISymbolContext symbolContext, IHistoryFilterSettingsStorage historyFilterSettingsStorage,
			IMobileRelayCommandFactory mobileRelayCommandFactory) : base(mobileRelayCommandFactory)
		{
			_symbolContext = symbolContext;
			_historyFilterSettingsStorage = historyFilterSettingsStorage;
			_activeSortingField = CalculatedFields.CreateCalculatedField(this,
				nameof(SortBy),
				() => GetHistoryFilterSettings().SortBy);
			_activeSortingTypeField = CalculatedFields.CreateCalculatedField(this,
				nameof(SortingType),
				() => GetHistoryFilterSettings().SortingType);
			_historyFilterSettingsStorage.SortingChangedForSymbol += OnSortingChangedForSymbol;
		}

		public override HistoryFilterSortByOptions SortBy => _activeSortingField.Value;
		public override HistoryFilterSortingType SortingType => _activeSortingTypeField.Value;

		private void OnSortingChangedForSymbol(string symbolName)
		{
			// The storage raises one event for every symbol, so the name is compared first. A
			// change for any other symbol returns here without recalculating either field.
			if (_symbolContext.Value.Name != symbolName) return;

			_activeSortingField.Refresh();
			_activeSortingTypeField.Refresh();
		}

		protected override IHistoryFilterSymbolSettings GetHistoryFilterSettings()
		{
			// The symbol name is read at call time rather than stored. Reads and writes therefore
			// always target whatever symbol the context holds at that moment.
			return _historyFilterSettingsStorage.GetCurrentSettingsForSymbol(_symbolContext.Value.Name);
		}

		protected override void ApplySettings(ImmutableHistoryFilterSymbolSettings newSettings)
		{
			// The same current symbol name keys the write, so a sort tap only changes this
			// symbol's stored settings.
			_historyFilterSettingsStorage.ApplySettings(newSettings, _symbolContext.Value.Name);
		}

		public override void Dispose()
		{
			// Unsubscribing first keeps the storage from calling into a disposed header.
			_historyFilterSettingsStorage.SortingChangedForSymbol -= OnSortingChangedForSymbol;
			base.Dispose();
		}
	}
}
