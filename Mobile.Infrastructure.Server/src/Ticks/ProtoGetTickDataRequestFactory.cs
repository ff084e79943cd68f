/*
 * Holds one symbol and one quote side, and builds a request for them on every call, converting the
 * side to the server's quote type.
 */
using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Chunks;
using Mobile.Infrastructure.Server.Repositories.Symbols;

namespace Mobile.Infrastructure.Server.Ticks
{
    /// <summary>Makes each chunk's tick-data request for one symbol and quote side.</summary>
    public class ProtoGetTickDataRequestFactory : IChunkyListRequestFactory<ProtoGetTickDataReq, DateTime>
    {
        private readonly ISymbol _symbol;
        private readonly QuoteType _quoteType;

        public ProtoGetTickDataRequestFactory(ISymbol symbol, QuoteType quoteType)
        {
            _symbol = symbol;
            _quoteType = quoteType;
        }

        public ProtoGetTickDataReq GetRequest()
        {
            // A new object is made on each call, so changes one caller makes to a request never
            // reach another caller's request.
            return new ProtoGetTickDataReq
            {
                SymbolId = _symbol.Id,
                Type = _quoteType.ToCIdProtoQuoteType()
            };
        }
    }
}
