/*
 * Pairs one subscription's symbol ids with the context id that was current when it was made. The
 * array is stored as passed, and the log string joins the ids with ", ".
 */
using Core.Tools.Extensions;

namespace Mobile.Domain.Symbols.Quotes
{
    public class SymbolSubscriptionKey : ISubscriptionKey
    {
        public int ContextId { get; }
        public long[] SymbolIds { get; }

        public SymbolSubscriptionKey(long[] symbolIds, int contextId)
        {
            SymbolIds = symbolIds;
            ContextId = contextId;
        }

        public string GetStringRepresentationForLogger()
        {
            return SymbolIds.JoinToString(", ");
        }
    }
}
