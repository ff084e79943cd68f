/*
 * Holds history filter settings for all symbols together and for each symbol, mirrors them into a
 * memento after every change, and raises events when a change alters the period or the sorting.
 * The constructor builds fixed default settings and then loads both the all-symbols value and the
 * per-symbol dictionary from the memento, so the memento's content replaces the defaults from the
 * start. Changes go through ApplyAllSymbolsSettings and ApplySettings, both of which assert the
 * main thread. Readers fall back to the defaults for any symbol without its own entry.
 */
namespace Mobile.Infrastructure.Trade.History
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;
    using Core.Tools.Threading.Asserts;
    using Mobile.Domain.Time;
    using Mobile.Domain.Trade.History;
    using Mobile.ViewModels.Persistence.Mementoes;

    /// <summary>
    /// Storage for the data of history filter settings.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IHistoryFilterSettingsStorage))]
    public sealed class HistoryFilterSettingsStorage : IHistoryFilterSettingsStorage
    {
        #region Instance Fields

        /// <summary>
        /// Built once at construction with Today, Aggregated and Descending, and with both dates
        /// set to the time of construction. Later reads see those same dates.
        /// </summary>
        private readonly IHistoryFilterSymbolSettings _defaultSettings;
        private readonly HistoryFilterSettingsMemento _historyFilterSettingsMemento;
        private readonly ILocalTimeService _localTimeService;

        private IHistoryFilterSymbolSettings _currentAllSymbolsSettings;
        private Dictionary<string, IHistoryFilterSymbolSettings> _currentSettings;

        #endregion

        public HistoryFilterSettingsStorage(
            HistoryFilterSettingsMemento historyFilterSettingsMemento,
            ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
            _defaultSettings = new ImmutableHistoryFilterSymbolSettings(
                HistoryFilterPeriod.Today,
                HistoryFilterSortByOptions.Aggregated,
                HistoryFilterSortingType.Descending,
                _localTimeService.LocalUtcNow,
                _localTimeService.LocalUtcNow);
            // A placeholder only; RestoreFromMemento below replaces both this value and the
            // dictionary.
            _currentAllSymbolsSettings = _defaultSettings;
            _currentSettings = new Dictionary<string, IHistoryFilterSymbolSettings>();
            _historyFilterSettingsMemento = historyFilterSettingsMemento;

            RestoreFromMemento();
        }

        #region IHistoryFilterSettingsStorage Members

        /// <inheritdoc />
        public IHistoryFilterSymbolSettings CurrentAllSymbolsSettings
        {
            get => _currentAllSymbolsSettings;
            private set
            {
                ThreadAssert.IsMain();

                // Equal settings return early, so the memento is not rewritten and no events fire.
                if (value.Equals(_currentAllSymbolsSettings))
                {
                    return;
                }

                var previousSettings = _currentAllSymbolsSettings;
                _currentAllSymbolsSettings = value;
                // The new value is stored and saved before the events are raised, so handlers read
                // the updated settings.
                SaveToMemento();

                if (!value.HasEqualPeriod(previousSettings))
                {
                    PeriodChangedForAll.Raise();
                }

                if (!value.HasEqualSorting(previousSettings))
                {
                    SortingChangedForAll.Raise();
                }
            }
        }

        /// <inheritdoc />
        public IHistoryFilterSymbolSettings GetCurrentSettingsForSymbol(string symbolName)
        {
            // Unknown symbols get the shared default instance and no entry is added, so reading
            // never grows the dictionary.
            return !_currentSettings.TryGetValue(symbolName, out var settings)
                ? _defaultSettings
                : settings;
        }

        /// <inheritdoc />
        public event Action<string> SortingChangedForSymbol;

        /// <inheritdoc />
        public event Action SortingChangedForAll;

        /// <inheritdoc />
        public event Action<string> PeriodChangedForSymbol;

        /// <inheritdoc />
        public event Action PeriodChangedForAll;

        /// <inheritdoc />
        public void ApplySettings(IHistoryFilterSymbolSettings settings, string symbolName)
        {
            ThreadAssert.IsMain();

            // Adds or overwrites the symbol's entry. There is no equality check here, so the
            // memento is saved on every call.
            var settingsWasFound = _currentSettings.TryGetValue(symbolName, out var oldSettings);
            _currentSettings[symbolName] = settings;
            SaveToMemento();

            // A symbol without a previous entry is compared against the defaults rather than being
            // treated as changed.
            var previousSettings = settingsWasFound ? oldSettings.NotNull() : _defaultSettings;
            if (!settings.HasEqualSorting(previousSettings))
            {
                SortingChangedForSymbol.Raise(symbolName);
            }

            if (!settings.HasEqualPeriod(previousSettings))
            {
                PeriodChangedForSymbol.Raise(symbolName);
            }
        }

        /// <inheritdoc />
        public void ApplyAllSymbolsSettings(IHistoryFilterSymbolSettings settings)
        {
            CurrentAllSymbolsSettings = settings;
        }

        /// <inheritdoc />
        public IEnumerable<IHistoryFilterSymbolSettings> GetSettingsForRequest()
        {
            // Default settings are first
            yield return _defaultSettings;

            // As an iterator, this method reads the fields only when the sequence is enumerated.
            // The sequence therefore reflects changes made between the call and the enumeration.
            yield return _currentAllSymbolsSettings;

            // Current symbol specific settings is last
            foreach (var settings in _currentSettings.Values)
            {
                yield return settings;
            }
        }

        /// <inheritdoc />
        public bool IsAllSymbolsSettingsDefault => CurrentAllSymbolsSettings.IsDefault();

        /// <inheritdoc />
        public bool GetIsSettingsDefaultForSymbol(string symbolName)
        {
            return GetCurrentSettingsForSymbol(symbolName).IsDefault();
        }

        #endregion

        private void RestoreFromMemento()
        {
            // ToDictionary builds a new dictionary, so the memento's dictionary instance is not
            // shared with this storage.
            _currentSettings = _historyFilterSettingsMemento.SymbolSettings.ToDictionary(
                entry => entry.Key,
                entry => GetSymbolSettingsFromMemento(entry.Value));

            _currentAllSymbolsSettings =
                GetSymbolSettingsFromMemento(_historyFilterSettingsMemento.AllSymbolsSettings);
        }

        private IHistoryFilterSymbolSettings GetSymbolSettingsFromMemento(
            HistoryFilterSymbolSettingsMemento symbolSettingsMemento)
        {
            // A date equal to default(DateTime) in the memento becomes the current time, so an
            // unset date turns into the moment of restore.
            return new ImmutableHistoryFilterSymbolSettings(
                symbolSettingsMemento.Period,
                symbolSettingsMemento.SortBy,
                symbolSettingsMemento.SortingType,
                symbolSettingsMemento.FromDateUtc == default ? _localTimeService.LocalUtcNow : symbolSettingsMemento.FromDateUtc,
                symbolSettingsMemento.ToDateUtc == default ? _localTimeService.LocalUtcNow : symbolSettingsMemento.ToDateUtc);
        }

        private void SaveToMemento()
        {
            // Rewrites the whole per-symbol map and the all-symbols entry on every change, not
            // only the symbol that changed.
            _historyFilterSettingsMemento.SymbolSettings = _currentSettings.ToDictionary(
                entry => entry.Key, entry => GetMementoFromSymbolSettings(entry.Value));

            _historyFilterSettingsMemento.AllSymbolsSettings =
                GetMementoFromSymbolSettings(_currentAllSymbolsSettings);
        }

        private static HistoryFilterSymbolSettingsMemento GetMementoFromSymbolSettings(
            IHistoryFilterSymbolSettings symbolSettings)
        {
            return new HistoryFilterSymbolSettingsMemento
            {
                Period = symbolSettings.Period,
                SortBy = symbolSettings.SortBy,
                SortingType = symbolSettings.SortingType,
                FromDateUtc = symbolSettings.FromDateUtc,
                ToDateUtc = symbolSettings.ToDateUtc
            };
        }
    }
}
