/*
 * Translates server futures settings into domain settings, giving an empty settings object when
 * the server sends none, so callers never receive null.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(ISymbolFuturesTranslator))]
	public sealed class SymbolFuturesTranslator : ISymbolFuturesTranslator
	{
		public SymbolFuturesSettingsBase Translate(ProtoFuturesSettings protoFuturesSettings)
		{
			if (protoFuturesSettings == null)
			{
				return new EmptySymbolFuturesSettings();
			}

			return new SymbolFuturesSettings(protoFuturesSettings.ExpirationDateTimeInMinutes, protoFuturesSettings.LastTradeDateTimeInMinutes);
		}
	}
}
