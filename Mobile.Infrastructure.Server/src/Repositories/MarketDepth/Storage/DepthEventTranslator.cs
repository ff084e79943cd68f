/*
 * Turns a server depth event into a domain DepthEvent for one quote side. New quotes are kept only
 * if the type provider assigns them to the requested side, and each kept quote is translated.
 * Deleted ids are copied over without filtering.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IDepthEventTranslator))]
    public class DepthEventTranslator : IDepthEventTranslator
    {
        private readonly IDepthQuoteTranslator _depthQuoteTranslator;
        private readonly IDepthQuoteTypeProvider _depthQuoteTypeProvider;

        public DepthEventTranslator(IDepthQuoteTranslator depthQuoteTranslator, IDepthQuoteTypeProvider depthQuoteTypeProvider)
        {
            _depthQuoteTranslator = depthQuoteTranslator;
            _depthQuoteTypeProvider = depthQuoteTypeProvider;
        }

        /// <summary>
        /// Deleted ids are passed to both sides, since an id names one entry on one side only.
        /// </summary>
        public DepthEvent ToDomain(ProtoDepthEvent protoDepthEvent, MarketDepthQuoteType quoteType)
        {
            // Filtering runs before translation, so quotes of the other side never reach the quote
            // translator. An event with no matching quotes gives an empty array, not null.
            var newQuotes = protoDepthEvent.NewQuotes
                .Where(protoQuote => _depthQuoteTypeProvider.GetQuoteType(protoQuote) == quoteType)
                .Select(_depthQuoteTranslator.ToDomain)
                .ToArray();

            return new DepthEvent(newQuotes, protoDepthEvent.DeletedQuotes.ToArray());
        }
    }
}
