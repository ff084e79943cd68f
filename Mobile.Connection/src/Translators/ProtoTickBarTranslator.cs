/*
 * Converts a server tick bar into a domain trend bar. Low is an absolute quote, and open, high and
 * close are deltas added to it. The shorter overload derives the close as Low plus DeltaClose; the
 * longer one takes an explicit close quote. The time is timeOffset plus CreateTimestamp
 * milliseconds, and a bar without a volume uses defaultVolume.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.TrendBars;

namespace Mobile.Connection.Translators
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IProtoTickBarTranslator) })]
	public sealed class ProtoTickBarTranslator : IProtoTickBarTranslator
	{
		//Private

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProtoTickBarTranslator));

		//Public

		public TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset) => Translate(protoTickbar, digits, defaultVolume, timeOffset, protoTickbar.Low + protoTickbar.DeltaClose);

		public TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset, ulong closePrice)
		{
			try {
				var volume = protoTickbar.ShouldSerializeVolume() ? protoTickbar.Volume : defaultVolume;
				var time = timeOffset.AddMilliseconds(protoTickbar.CreateTimestamp);

				var minPrice = Math.Round(protoTickbar.Low.ToDoubleFromServerQuote(), digits);
				// Example: Low 100000 and DeltaOpen 25 give an open quote of 100025 before it is
				// converted and rounded.
				var lastPrice = Math.Round((protoTickbar.Low+ protoTickbar.DeltaOpen).ToDoubleFromServerQuote(), digits);
				var maxPrice = Math.Round((protoTickbar.Low + protoTickbar.DeltaHigh).ToDoubleFromServerQuote(), digits);
				var close = Math.Round(closePrice.ToDoubleFromServerQuote(), digits);

				return TrendBarFactory.Create(time, lastPrice, maxPrice, minPrice, close, volume);
			} catch (OverflowException exception) {
				// An OverflowException from any step is logged with every input and then rethrown
				// unchanged, so callers still receive it.
				_logger.Error(exception, $"CTXM-11613 protoTickbar.Low:{protoTickbar.Low}, protoTickbar.DeltaOpen:{protoTickbar.DeltaOpen}, protoTickbar.DeltaHigh:{protoTickbar.DeltaHigh}, {nameof(digits)}:{digits}, {nameof(defaultVolume)}:{defaultVolume}, {nameof(closePrice)}:{closePrice}, {nameof(timeOffset)}:{timeOffset}");
				throw;
			}
		}
	}
}
