/*
 * A history filter toolbar button whose Kind is Filter while the stored filter settings are at
 * their defaults and FilterActive otherwise. With no symbol name it follows the all-symbols
 * settings, and with a name it follows only that symbol's settings. The constructor subscribes to
 * the matching sorting and period change events, and Dispose removes those same handlers. Each
 * event refreshes a calculated field, which recomputes Kind through GetItemKind.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trade.History;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IHistoryFilterToolbarItemViewModel))]
    public sealed class HistoryFilterToolbarItemViewModel : NavigationToolbarItemBase<HistoryFilterViewModel>, IHistoryFilterToolbarItemViewModel
    {
        private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
        /// <summary>
        /// A calculated field tied to the Kind property name. Refresh re-evaluates GetItemKind.
        /// </summary>
        private readonly ICalculatedField<TabToolbarItemKind> _kindField;
        /// <summary>
        /// Null means all symbols. This value decides which events are subscribed and which
        /// settings GetItemKind reads.
        /// </summary>
        private readonly string? _symbolName;

        public HistoryFilterToolbarItemViewModel(HistoryFilterViewModelParameters historyFilterViewModelParameters,
            IHistoryFilterSettingsStorage historyFilterSettingsStorage, INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.Filter, navigationService, navigationCommandFactory, historyFilterViewModelParameters)
        {
            _historyFilterSettingsStorage = historyFilterSettingsStorage;
            _symbolName = historyFilterViewModelParameters.SymbolName;
            _kindField = this.CreateCalculatedField<TabToolbarItemKind>(nameof(Kind), GetItemKind);

            if (_symbolName == null)
            {
                _historyFilterSettingsStorage.SortingChangedForAll += UpdateKind;
                _historyFilterSettingsStorage.PeriodChangedForAll += UpdateKind;
            }
            else
            {
                _historyFilterSettingsStorage.SortingChangedForSymbol += UpdateKindIfNeeded;
                _historyFilterSettingsStorage.PeriodChangedForSymbol += UpdateKindIfNeeded;
            }
        }

        public override TabToolbarItemKind Kind => _kindField.Value;

        public override string Title => MobileStrings.HistoryFilter;

        private void UpdateKind()
        {
            _kindField.Refresh();
        }

        /// <summary>
        /// The per-symbol events carry the affected symbol's name, so events for other symbols are
        /// ignored. For example, a sorting change for another symbol leaves this item's Kind
        /// unchanged.
        /// </summary>
        private void UpdateKindIfNeeded(string symbolName)
        {
            if (symbolName == _symbolName)
            {
                _kindField.Refresh();
            }
        }

        private TabToolbarItemKind GetItemKind()
        {
            if (_symbolName == null)
            {
                return _historyFilterSettingsStorage.IsAllSymbolsSettingsDefault
                    ? TabToolbarItemKind.Filter
                    : TabToolbarItemKind.FilterActive;
            }

            return _historyFilterSettingsStorage.GetIsSettingsDefaultForSymbol(_symbolName)
                ? TabToolbarItemKind.Filter
                : TabToolbarItemKind.FilterActive;
        }

        /// <summary>
        /// This branch mirrors the constructor. _symbolName never changes, so the handlers removed
        /// here are exactly the ones that were added.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (_symbolName == null)
            {
                _historyFilterSettingsStorage.SortingChangedForAll -= UpdateKind;
                _historyFilterSettingsStorage.PeriodChangedForAll -= UpdateKind;
            }
            else
            {
                _historyFilterSettingsStorage.SortingChangedForSymbol -= UpdateKindIfNeeded;
                _historyFilterSettingsStorage.PeriodChangedForSymbol -= UpdateKindIfNeeded;
            }
        }
    }
}
