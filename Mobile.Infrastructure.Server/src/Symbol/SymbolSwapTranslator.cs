/*
 * Builds the swap part of a domain symbol from a protobuf symbol. The long and short swap values
 * pass through unchanged, and the two three-day rollover fields become nullable days of the week.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Server.Extensions;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(ISymbolSwapTranslator))]
	public class SymbolSwapTranslator : ISymbolSwapTranslator
	{
		public SymbolSwap Translate(ProtoSymbol protoSymbol)
		{
			return new SymbolSwap(
				protoSymbol.SwapLong,
				protoSymbol.SwapShort,
				protoSymbol.SwapRollover3Days.ToNullableDayOfWeek(),
				protoSymbol.RolloverCommission3Days.ToNullableDayOfWeek()
			);
		}
	}
}
