/*
 * Converts a proto depth quote into a domain DepthQuote. The type provider decides whether the Ask
 * or Bid field supplies the price. The size is the whole Size plus FractionalSize as hundredths,
 * when the fractional part is set.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IDepthQuoteTranslator))]
	public class DepthQuoteTranslator : IDepthQuoteTranslator
	{
		private readonly IDepthQuoteTypeProvider _depthQuoteTypeProvider;

		public DepthQuoteTranslator(IDepthQuoteTypeProvider depthQuoteTypeProvider)
		{
			_depthQuoteTypeProvider = depthQuoteTypeProvider;
		}

		public DepthQuote ToDomain(ProtoDepthQuote protoDepthQuote)
		{
			// The price comes from whichever side the provider reports, so it must stay in step
			// with DepthQuoteTypeProvider.
			var protoQuoteValue = _depthQuoteTypeProvider.GetQuoteType(protoDepthQuote) == MarketDepthQuoteType.Ask
				? protoDepthQuote.Ask
				: protoDepthQuote.Bid;

			var size = (decimal) protoDepthQuote.Size;

			// The fractional part counts in hundredths and is added only when present. Example:
			// Size 5 with FractionalSize 25 gives 5 + 25/100 = 5.25.
			if (protoDepthQuote.ShouldSerializeFractionalSize())
			{
				size += protoDepthQuote.FractionalSize / 100M;
			}

			var quote = new DepthQuote(
				protoDepthQuote.Id,
				protoQuoteValue.ToDecimalFromServerQuote(),
				size);

			return quote;
		}
	}
}
