using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;

namespace Mobile.Infrastructure.Server.Symbols
{
    /// <summary>
    /// Builds the symbol of an archived instrument: only its id, name, description, last update
    /// and lot size are known, so it is disabled, closed to trading and without quotes.
    /// </summary>
    public static class ArchivedSymbolFactory
    {
        // The server sends no digits for an archived symbol; prices are shown with these.
        private const int DefaultDigits = 5;
        private const int DefaultPipPosition = 4;

        public static ISymbol CreateArchivedSymbol(long id, string name, string description, DateTime utcLastUpdate, decimal lotSize)
        {
            return new Mobile.Domain.Symbols.Symbol(id,
                name,
                null,
                null,
                new VolumeConstraints(0, 0, 0, lotSize),
                null,
                new DigitsInfo(DefaultDigits, DefaultPipPosition),
                Array.Empty<SymbolTradingInterval>(),
                null,
                null,
                false,
                description,
                0,
                null,
                new SymbolSwap(0, 0, null, null),
                lotSize,
                0,
                default,
                0,
                null,
                default,
                false,
                false,
                null,
                null,
                utcLastUpdate,
                false,
                0,
                null,
                TimeZoneInfo.Utc,
                null,
                TradingMode.Disabled,
                false,
                0,
                0,
                0,
                0,
                default,
                0,
                default,
                null,
                null,
                null,
                true,
                0,
                null,
                Array.Empty<ISymbolHoliday>(),
                null);
        }
    }
}
