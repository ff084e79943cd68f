/*
 * Header for the all-symbols history. It reads and writes the storage's all-symbols settings and
 * serves SortBy and SortingType from calculated fields. The fields are refreshed whenever the
 * storage raises SortingChangedForAll, so the header follows sorting changes from any source,
 * including its own commands.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
	[Export(InstanceKind.Transient, typeof(IMainHistoryTabHeaderViewModel))]
	public class MainHistoryTabHeaderViewModel : HistoryTabHeaderViewModelBase, IMainHistoryTabHeaderViewModel
	{
		private readonly ICalculatedField<HistoryFilterSortByOptions> _activeSortingField;
		private readonly ICalculatedField<HistoryFilterSortingType> _activeSortingTypeField;
		private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;

		public MainHistoryTabHeaderViewModel(IHistoryFilterSettingsStorage historyFilterSettingsStorage,
			IMobileRelayCommandFactory mobileRelayCommandFactory) : base(mobileRelayCommandFactory)
		{
			_historyFilterSettingsStorage = historyFilterSettingsStorage;
			// Each calculated field is tied to its property name on this view model and gets its
			// value from the current all-symbols settings when recalculated.
			_activeSortingField = CalculatedFields.CreateCalculatedField(this,
				nameof(SortBy),
				() => GetHistoryFilterSettings().SortBy);
			_activeSortingTypeField = CalculatedFields.CreateCalculatedField(this,
				nameof(SortingType),
				() => GetHistoryFilterSettings().SortingType);
			// Without this subscription the header would keep showing a stale column and direction
			// after the sort changes. Dispose removes the handler.
			_historyFilterSettingsStorage.SortingChangedForAll += OnSortingChangedForAll;
		}

		public override HistoryFilterSortByOptions SortBy => _activeSortingField.Value;
		public override HistoryFilterSortingType SortingType => _activeSortingTypeField.Value;

		private void OnSortingChangedForAll()
		{
			_activeSortingField.Refresh();
			_activeSortingTypeField.Refresh();
		}

		protected override IHistoryFilterSymbolSettings GetHistoryFilterSettings()
		{
			return _historyFilterSettingsStorage.CurrentAllSymbolsSettings;
		}

		protected override void ApplySettings(ImmutableHistoryFilterSymbolSettings newSettings)
		{
			_historyFilterSettingsStorage.ApplyAllSymbolsSettings(newSettings);
		}

		public override void Dispose()
		{
			// The handler is removed before the base disposes the commands, so the storage no
			// longer holds a reference to this transient instance.
			_historyFilterSettingsStorage.SortingChangedForAll -= OnSortingChangedForAll;
			base.Dispose();
		}
	}
}
