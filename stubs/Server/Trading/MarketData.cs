// Stand-in server (stubs/Server/Trading): the market the stand-in trading server offers, as its own data: the
// assets, asset classes and symbols (a few currency pairs, a metal, an index, a crypto) with what the app reads of
// them, and the start price and step size of each symbol's random walk.
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class MarketAsset
    {
        public long Id;
        public string Name;
        public string Description;
        public ProtoAssetType Type;
        public bool Depositable;
        public int Digits;
    }

    public sealed class MarketSymbol
    {
        public long Id;
        public string Name;
        public string Description;
        public long AssetClassId;
        public long BaseAssetId;
        public long QuoteAssetId;
        public int Digits;
        public int PipPosition;
        /// <summary>Units in a lot, and volume limits, in cents of units (as the protocol has volumes).</summary>
        public long LotSize;
        public long MinVolume;
        public long MaxVolume;
        public long StepVolume;
        /// <summary>The symbol's own leverage cap (1:N); the account's leverage applies up to it.</summary>
        public int MaxLeverage;
        /// <summary>Start price, spread and the walk's step, in the server's quote form (price × 100000).</summary>
        public long StartPrice;
        public long Spread;
        public long Step;
        public string DescriptionHtml;
        /// <summary>Leverage tiers as (volume in cents, leverage); empty when the leverage does not depend on volume.</summary>
        public (long Volume, int Leverage)[] LeverageTiers = new (long, int)[0];

        /// <summary>One unit of the last digit, in the server's quote form.</summary>
        public long Point => Pow10(5 - Digits);

        /// <summary>One pip, in the server's quote form (renko heights and bar ranges are asked in pips).</summary>
        public long Pip => Pow10(5 - PipPosition);

        public long Round(long price) => (price + Point / 2) / Point * Point;

        internal static long Pow10(int n)
        {
            long value = 1;
            for (var i = 0; i < n; i++)
                value *= 10;
            return value;
        }
    }

    public static class MarketData
    {
        public const long Usd = 1, Eur = 2, Gbp = 3, Jpy = 4, Xau = 5, Us500 = 6, Btc = 7;
        public const long EurUsd = 1, GbpUsd = 2, UsdJpy = 3, XauUsd = 4, Us500Index = 5, BtcUsd = 6;
        public const long GslScheduleId = 1;

        public static readonly IReadOnlyList<MarketAsset> Assets = new[]
        {
            new MarketAsset { Id = Usd, Name = "USD", Description = "US Dollar", Type = ProtoAssetType.Currency, Depositable = true, Digits = 2 },
            new MarketAsset { Id = Eur, Name = "EUR", Description = "Euro", Type = ProtoAssetType.Currency, Depositable = true, Digits = 2 },
            new MarketAsset { Id = Gbp, Name = "GBP", Description = "British Pound", Type = ProtoAssetType.Currency, Depositable = true, Digits = 2 },
            new MarketAsset { Id = Jpy, Name = "JPY", Description = "Japanese Yen", Type = ProtoAssetType.Currency, Digits = 0 },
            new MarketAsset { Id = Xau, Name = "XAU", Description = "Gold", Type = ProtoAssetType.Commodity, Digits = 2 },
            new MarketAsset { Id = Us500, Name = "US500", Description = "US 500 index", Type = ProtoAssetType.Indices, Digits = 2 },
            new MarketAsset { Id = Btc, Name = "BTC", Description = "Bitcoin", Type = ProtoAssetType.Crypto, Digits = 8 },
        };

        public static readonly IReadOnlyList<ProtoAssetClass> AssetClasses = new[]
        {
            new ProtoAssetClass { Id = 1, Name = "Forex", SortingNumber = 1, DefaultLots = true },
            new ProtoAssetClass { Id = 2, Name = "Metals", SortingNumber = 2, DefaultLots = true },
            new ProtoAssetClass { Id = 3, Name = "Indices", SortingNumber = 3, DefaultLots = true },
            new ProtoAssetClass { Id = 4, Name = "Crypto", SortingNumber = 4, DefaultLots = true },
        };

        public static readonly IReadOnlyList<MarketSymbol> Symbols = new[]
        {
            Pair(EurUsd, "EURUSD", "Euro vs US Dollar", Eur, Usd, 1.08500m),
            Pair(GbpUsd, "GBPUSD", "British Pound vs US Dollar", Gbp, Usd, 1.27000m),
            new MarketSymbol { Id = UsdJpy, Name = "USDJPY", Description = "US Dollar vs Japanese Yen", AssetClassId = 1, BaseAssetId = Usd, QuoteAssetId = Jpy,
                Digits = 3, PipPosition = 2, LotSize = 100_000_00, MinVolume = 1_000_00, MaxVolume = 10_000_000_00, StepVolume = 1_000_00, MaxLeverage = 500,
                StartPrice = 151_200_00, Spread = 1_000, Step = 500 },
            new MarketSymbol { Id = XauUsd, Name = "XAUUSD", Description = "Gold vs US Dollar", AssetClassId = 2, BaseAssetId = Xau, QuoteAssetId = Usd,
                Digits = 2, PipPosition = 1, LotSize = 100_00, MinVolume = 1_00, MaxVolume = 10_000_00, StepVolume = 1_00, MaxLeverage = 100,
                StartPrice = 2350_00000, Spread = 30_000, Step = 40_000, LeverageTiers = new[] { (1_000_00L, 100), (5_000_00L, 50), (10_000_00L, 20) } },
            new MarketSymbol { Id = Us500Index, Name = "US500", Description = "US 500 Index", AssetClassId = 3, BaseAssetId = Us500, QuoteAssetId = Usd,
                Digits = 2, PipPosition = 0, LotSize = 1_00, MinVolume = 1_00, MaxVolume = 1_000_00, StepVolume = 1_00, MaxLeverage = 20,
                StartPrice = 5200_00000, Spread = 50_000, Step = 60_000 },
            new MarketSymbol { Id = BtcUsd, Name = "BTCUSD", Description = "Bitcoin vs US Dollar", AssetClassId = 4, BaseAssetId = Btc, QuoteAssetId = Usd,
                Digits = 2, PipPosition = 0, LotSize = 1_00, MinVolume = 1, MaxVolume = 100_00, StepVolume = 1, MaxLeverage = 2,
                StartPrice = 65000_00000, Spread = 25_00000, Step = 20_00000, LeverageTiers = new[] { (10_00L, 2), (100_00L, 1) } },
        };

        public static MarketSymbol Symbol(long id) => Symbols.FirstOrDefault(symbol => symbol.Id == id);

        public static MarketAsset Asset(long id) => Assets.FirstOrDefault(asset => asset.Id == id);

        public static MarketAsset Asset(string name) => Assets.FirstOrDefault(asset => asset.Name == name);

        private static MarketSymbol Pair(long id, string name, string description, long baseAsset, long quoteAsset, decimal price) => new MarketSymbol
        {
            Id = id, Name = name, Description = description, AssetClassId = 1, BaseAssetId = baseAsset, QuoteAssetId = quoteAsset,
            Digits = 5, PipPosition = 4, LotSize = 100_000_00, MinVolume = 1_000_00, MaxVolume = 10_000_000_00, StepVolume = 1_000_00,
            MaxLeverage = 500, StartPrice = (long)(price * 100000), Spread = 10, Step = 4,
            LeverageTiers = new[] { (1_000_000_00L, 500), (5_000_000_00L, 200), (10_000_000_00L, 100) },
            DescriptionHtml = $"<p>{description}: the price of one {name.Substring(0, 3)} in {name.Substring(3)}.</p>"
        };

        public static ProtoAsset ToProto(MarketAsset asset, long depositAssetId) => new ProtoAsset
        {
            AssetId = asset.Id, Name = asset.Name, DisplayName = asset.Name, Description = asset.Description, Type = asset.Type,
            Depositable = asset.Depositable, DepositAsset = asset.Id == depositAssetId, Major = asset.Type == ProtoAssetType.Currency, Digits = asset.Digits
        };

        public static ProtoLightSymbol ToLightProto(MarketSymbol symbol) => new ProtoLightSymbol
        {
            SymbolId = symbol.Id, SymbolName = symbol.Name, Enabled = true, Description = symbol.Description,
            AssetClassName = AssetClasses.First(assetClass => assetClass.Id == symbol.AssetClassId).Name
        };

        public static ProtoSymbol ToProto(MarketSymbol symbol)
        {
            var proto = new ProtoSymbol
            {
                SymbolId = symbol.Id, Name = symbol.Name, Description = symbol.Description, Enabled = true, SortingNumber = symbol.Id,
                MinVolume = symbol.MinVolume, MaxVolume = symbol.MaxVolume, StepVolume = symbol.StepVolume, LotSize = symbol.LotSize,
                Digits = symbol.Digits, PipPosition = symbol.PipPosition, BaseAssetId = symbol.BaseAssetId, QuoteAssetId = symbol.QuoteAssetId,
                SymbolCategoryId = symbol.AssetClassId, SwapLong = -30, SwapShort = 10, SwapRollover3Days = ProtoDayOfWeek.WEDNESDAY,
                RolloverCommission3Days = ProtoDayOfWeek.WEDNESDAY, SwapCalculationType = ProtoSwapCalculationType.Pips,
                EnableShortSelling = true, LpEnabled = true, TradingMode = ProtoTradingMode.PROTO_TRADING_MODE_ENABLED,
                GuaranteedStopLoss = true, GslScheduleId = GslScheduleId, MeasurementUnits = "",
                UtcLastUpdateTimestamp = 1_700_000_000_000
            };
            if (symbol.LeverageTiers.Length > 0)
                proto.LeverageId = symbol.Id;
            // Open all week (the interval is seconds from Sunday 00:00 in the schedule's zone).
            proto.Schedule.Add(new ProtoInterval { StartSecond = 0, EndSecond = 7 * 24 * 3600 });
            return proto;
        }
    }
}
