/*
 * Compares each old/new symbol pair on name, lot size, pip position and digit count. It raises
 * CriticalSymbolPropertiesAreChanged with the states of all pairs, but only when at least one pair
 * differs in one of these properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.Symbols
{
    [Export(InstanceKind.Single, typeof(ISymbolRepositoryEventSource))]
    public sealed class SymbolRepositoryEventSource : ISymbolRepositoryEventSource
    {
        public void HandleSymbolsUpdated(List<SymbolPair> pairs)
        {
            // Produces one state per pair in input order. An empty list produces no event.
            var states = pairs.Select(p => HandleSymbolUpdated(p.OldSymbol, p.NewSymbol)).ToList();

            // notify only if at least one symbol had critical changes
            if (states.Any(c => c.HasChanges))
            {
                CriticalSymbolPropertiesAreChanged.Raise(states);
            }
        }

        public event Action<List<CriticalSymbolPropertiesUpdateState>> CriticalSymbolPropertiesAreChanged;

        /// <summary>
        /// Checks stop at the first difference. Every state carries the old name, so a rename
        /// reports the name from before the change.
        /// </summary>
        private static CriticalSymbolPropertiesUpdateState HandleSymbolUpdated(ISymbol oldSymbol, ISymbol newSymbol)
        {
            if (newSymbol.Name != oldSymbol.Name)
            {
                return new CriticalSymbolPropertiesUpdateState(true, oldSymbol.Name);
            }

            if (newSymbol.LotSize != oldSymbol.LotSize)
            {
                return new CriticalSymbolPropertiesUpdateState(true, oldSymbol.Name);
            }

            if (newSymbol.DigitsInfo.PipPosition != oldSymbol.DigitsInfo.PipPosition)
            {
                return new CriticalSymbolPropertiesUpdateState(true, oldSymbol.Name);
            }

            if (newSymbol.DigitsInfo.Digits != oldSymbol.DigitsInfo.Digits)
            {
                return new CriticalSymbolPropertiesUpdateState(true, oldSymbol.Name);
            }

            return new CriticalSymbolPropertiesUpdateState(false, oldSymbol.Name);
        }
    }
}
