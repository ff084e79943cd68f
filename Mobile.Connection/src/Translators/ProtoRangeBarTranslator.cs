/*
 * Converts a server range bar into a domain trend bar. Each price is converted from a server quote
 * to a double and rounded to digits. The open time is read as Unix milliseconds. A bar without a
 * close value closes at its open price, and the volume is always 1.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.TrendBars;

namespace Mobile.Connection.Translators
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IProtoRangeBarTranslator) })]
	public class ProtoRangeBarTranslator : IProtoRangeBarTranslator
	{
		#region Public Methods

		public TrendBar Translate(ProtoRangebar protoRangebar, int digits)
		{
			var close = protoRangebar.ShouldSerializeClose()
				? protoRangebar.Close
				: protoRangebar.OpenPrice;

			var time = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoRangebar.OpenTime);
			
			// The bar's open price goes to the factory as its lastPrice argument.
			var lastPrice = Math.Round(protoRangebar.OpenPrice.ToDoubleFromServerQuote(), digits);
			var maxPrice = Math.Round(protoRangebar.High.ToDoubleFromServerQuote(), digits);
			var minPrice = Math.Round(protoRangebar.Low.ToDoubleFromServerQuote(), digits);
			var closePrice = Math.Round(close.ToDoubleFromServerQuote(), digits);
			const long volume = 1; 

			return TrendBarFactory.Create(time, lastPrice, maxPrice, minPrice, closePrice, volume);
		}

		#endregion
	}
}
