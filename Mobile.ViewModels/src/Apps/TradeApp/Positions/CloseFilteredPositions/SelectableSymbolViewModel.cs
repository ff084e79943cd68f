/*
 * One row in the symbol search list. It shows a symbol's name, adding the matching positions count
 * while the row is selected. It also tracks whether its id is in a selection collection shared
 * with the other rows. Selection flows both ways: toggling the row adds or removes its id in the
 * shared collection, and any change to that collection makes every row re-read its own membership.
 * The count is pushed in from outside through SetPositionsCount. Dispose detaches the row and is
 * meant to run once.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(ISelectableSymbolViewModel))]
    public class SelectableSymbolViewModel : ViewModel, ISelectableSymbolViewModel, Mobile.Domain.Repositories.Collections.IRepositoryItemsChangedEventListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SelectableSymbolViewModel));
        private readonly IMobileThreadSafeField<bool> _isSelectedField;
        /// <summary>
        /// Shared with all rows and with the search view model; this row only ever adds or removes
        /// its own id.
        /// </summary>
        private readonly IRepositoryItemsCollection<long> _selectedSymbolModelIds;
        private readonly string _symbolModelName;
        private readonly ICalculatedField<string> _symbolNameWithPositionsCountField;

        /// <summary>
        /// Set by the first Dispose call so that a second call can be detected.
        /// </summary>
        private bool _disposed;
        private int _positionsCount;

        public SelectableSymbolViewModel(ISymbol symbolModel, IRepositoryItemsCollection<long> selectedSymbolModelIds,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            SymbolModelId = symbolModel.Id;
            _symbolModelName = symbolModel.Name;

            _selectedSymbolModelIds = selectedSymbolModelIds;
            _symbolNameWithPositionsCountField = CalculatedFields.CreateCalculatedField(this, 
                nameof(SymbolNameWithPositionsCount), CalculateSymbolNameWithPositionsCount, _symbolModelName);

            // The initial state comes from the shared collection, so a row created after a bulk
            // selection starts in step with it.
            _isSelectedField = MobileThreadSafeFields.CreateMutable(this, _selectedSymbolModelIds.Contains(SymbolModelId),
                OnIsSelectedChanged);
            
            ToggleSelectedCommand = mobileRelayCommandFactory.Create(ToggleIsSelected);

            // Every change to the shared set, including changes made by other rows or by
            // select-all, reaches OnCollectionChanged.
            _selectedSymbolModelIds.ChangedEvent.AddListener(this);
        }

        public void OnCollectionChanged()
        {
            // This cannot loop back through the set. OnIsSelectedChanged checks Contains before
            // adding or removing, so a value that already agrees with membership changes nothing.
            IsSelected = _selectedSymbolModelIds.Contains(SymbolModelId);
        }

        public bool IsSelected
        {
            get => _isSelectedField.Get();
            set => _isSelectedField.Set(value);
        }

        public string SymbolNameWithPositionsCount => _symbolNameWithPositionsCountField.Value;
        public IMobileCommand ToggleSelectedCommand { get; }
        public long SymbolModelId { get; }

        public void SetPositionsCount(int count)
        {
            _positionsCount = count;
            // Refresh recalculates the label so that it shows the new count.
            _symbolNameWithPositionsCountField.Refresh();
        }

        private string CalculateSymbolNameWithPositionsCount()
        {
            // Example: a selected row named ABC with count 3 reads "ABC (3)". An unselected row
            // shows only the name, or an empty string when the name is null.
            return IsSelected ? $"{_symbolModelName} ({_positionsCount})" : _symbolModelName ?? string.Empty;
        }

        private void OnIsSelectedChanged(bool isSelected)
        {
            // The Contains checks keep the shared set free of duplicates and avoid removing an id
            // that is absent.
            if (isSelected && !_selectedSymbolModelIds.Contains(SymbolModelId))
            {
                _selectedSymbolModelIds.Add(SymbolModelId);
            }
            if (!isSelected && _selectedSymbolModelIds.Contains(SymbolModelId))
            {
                _selectedSymbolModelIds.Remove(SymbolModelId);
            }
            // The label depends on IsSelected, so it is recalculated after every selection change.
            _symbolNameWithPositionsCountField.Refresh();
        }

        private void ToggleIsSelected()
        {
            IsSelected = !IsSelected;
        }

        public void Dispose()
        {
            // A second call only logs an error and returns, leaving the listener, field and
            // command alone.
            if (_disposed)
            {
                _logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }
            _disposed = true;
            // Unregistering first means later changes to the shared set no longer reach this row.
            _selectedSymbolModelIds.ChangedEvent.RemoveListener(this);
            _isSelectedField.Dispose();
            ToggleSelectedCommand.Dispose();
        }
    }
}
