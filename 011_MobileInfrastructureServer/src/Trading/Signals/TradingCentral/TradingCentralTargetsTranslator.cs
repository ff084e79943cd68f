using System;
using Core.Protobuf.Blotter;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Infrastructure.Server.Trading.Signals.TradingCentral
{
    /// <summary>
    /// ProtoCIDTradingCentral carries only the symbol and the term, so the target has the symbol's
    /// alias and no levels, story or image.
    /// </summary>
    public class TradingCentralTargetsTranslator : ITradingCentralTargetsTranslator
    {
        public ITradingCentralTargetData ToDomain(ProtoCIDTradingCentral proto)
        {
            return new TargetData(proto.Symbol);
        }

        private sealed class TargetData : ITradingCentralTargetData
        {
            public TargetData(string symbolAlias)
            {
                SymbolAlias = symbolAlias;
            }

            public string SymbolAlias { get; }
            public DateTime UtcPublishTime => default;
            public decimal[] ResistanceLevels => Array.Empty<decimal>();
            public decimal[] SupportLevels => Array.Empty<decimal>();
            public decimal Pivot => 0;
            public TradingCentralTargetStory Story => null;
            public string ImageUrl => null;
        }
    }
}
