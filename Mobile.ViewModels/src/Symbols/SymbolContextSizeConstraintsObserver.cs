/*
 * Raises a separate event when a symbol's stake, unit or lot size limits change. At construction
 * it takes a snapshot of the three constraint sets from the symbol context. On every context
 * update it compares the current symbol's constraints with that snapshot, raises the event for
 * each set that differs, and then takes a new snapshot. Dispose detaches from the context's
 * Updated event.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using System;

namespace Mobile.ViewModels.Symbols
{
    [Export(typeof(ISymbolContextSizeConstraintsObserver), InstanceKind.ViewModelInstance)]
    public class SymbolContextSizeConstraintsObserver : ISymbolContextSizeConstraintsObserver
    {
        #region Constructors

        public SymbolContextSizeConstraintsObserver(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;

            _symbolContext.Updated += SymbolContextOnUpdated;

            var symbol = _symbolContext.Value;

            UpdateLastConstraints(symbol);
        }

        private void UpdateLastConstraints(ISymbol symbolModel)
        {
            // Each set is copied into a new SizeConstraints, so the snapshot does not share an
            // object with the symbol.
            _lastStakes = CreateSizeConstraints(symbolModel.StakeConstraints);
            _lastUnits = CreateSizeConstraints(symbolModel.UnitsConstraints);
            _lastLots = CreateSizeConstraints(symbolModel.LotsConstraints);
        }

        private static SizeConstraints CreateSizeConstraints(ISizeConstraints sizeConstraints)
        {
            // A missing constraint set stays null in the snapshot, and IsSizeConstraintsChanged
            // treats null as a state of its own.
            return sizeConstraints != null ? new SizeConstraints(sizeConstraints.Min, sizeConstraints.Max, sizeConstraints.Step) : null;
        }
        #endregion

        #region Private Methods

        private void SymbolContextOnUpdated()
        {
            var symbolModel = _symbolContext.Value;

            if (IsSizeConstraintsChanged(_lastStakes, symbolModel.StakeConstraints))
            {
                StakesChanged.Raise();
            }
            if (IsSizeConstraintsChanged(_lastUnits, symbolModel.UnitsConstraints))
            {
                UnitsChanged.Raise();
            }
            if (IsSizeConstraintsChanged(_lastLots, symbolModel.LotsConstraints))
            {
                LotsChanged.Raise();
            }

            // The snapshot is refreshed only after all three comparisons, so each comparison is
            // made against the values from the previous update.
            UpdateLastConstraints(symbolModel);
        }

        private static bool IsSizeConstraintsChanged(ISizeConstraints old, ISizeConstraints current)
        {
            // Null to null counts as unchanged, and null to set or set to null counts as a change.
            // Otherwise any difference in Min, Max or Step is a change. For example, Min 1, Max
            // 100, Step 1 against Min 1, Max 100, Step 0.5 raises the event.
            if (old == null)
            {
                return current != null;
            }

            return current == null || old.Max != current.Max || old.Min != current.Min || old.Step != current.Step;
        }
        #endregion

        #region Fields

        private readonly ISymbolContext _symbolContext;
        private ISizeConstraints _lastLots;
        private ISizeConstraints _lastStakes;
        private ISizeConstraints _lastUnits;
        #endregion

        #region ISymbolContextSizeConstraintsObserver Members
        public event Action LotsChanged;

        public event Action UnitsChanged;

        public event Action StakesChanged;

        public void Dispose()
        {
            _symbolContext.Updated -= SymbolContextOnUpdated;
        }
        #endregion
    }
}
