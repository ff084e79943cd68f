// Stand-in server (stubs/Server/Hub): the economic calendar (ProtoCIDGetCalendarReq 1234/1235), the news of a symbol's
// assets: the server's own few events per currency, every other day at 12:30 UTC within two weeks of today, with the
// actual figure once the event is past; and Trading Central targets (1256/1257) around the last quote of each symbol
// (as the alerts module saw it on the trading side's market).
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed class NewsModule : IServerModule
    {
        private static readonly Dictionary<string, string> CountryOfCurrency = new Dictionary<string, string>
        {
            ["USD"] = "US", ["EUR"] = "EU", ["GBP"] = "GB", ["JPY"] = "JP", ["CHF"] = "CH", ["AUD"] = "AU", ["CAD"] = "CA", ["NZD"] = "NZ"
        };

        private static readonly (string Name, int Type, string Unit, int Volatility, string Description)[] Events =
        {
            ("Interest Rate Decision", 1, "%", 3, "The central bank's benchmark rate."),
            ("Consumer Price Index (YoY)", 3, "%", 3, "The change in the prices of a basket of consumer goods over a year."),
            ("Unemployment Rate", 7, "%", 2, "The share of the labour force without a job."),
            ("Retail Sales (MoM)", 3, "%", 2, "The change in retail sales over a month."),
            ("Manufacturing PMI", 4, "", 1, "Purchasing managers' view of the manufacturing sector; above 50 is growth."),
            ("Consumer Confidence", 6, "", 1, "How households see the economy.")
        };

        private readonly ServerState _state;

        public NewsModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCIDGetCalendarReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var response = new ProtoCIDGetCalendarRes();
                response.News.AddRange(request.AssetName.Distinct()
                    .SelectMany(asset => CalendarOf(asset, DateTime.UtcNow.Date))
                    .Where(item => item.UtcTimestamp >= request.FromTimestamp && item.UtcTimestamp < request.ToTimestamp)
                    .OrderBy(item => item.UtcTimestamp));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoCIDGetTradingCentralReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var response = new ProtoCIDGetTradingCentralRes();
                var alerts = _state.Get<AlertsModule>();
                foreach (var symbol in request.Symbol.Distinct())
                {
                    if (alerts != null && alerts.LastMid(symbol) is double mid)
                    {
                        response.TradingCentral.Add(Target(symbol, request.Term, mid));
                    }
                }
                connection.Send(response, id);
            }));
        }

        /// <summary>The events of a currency within two weeks of today; none for a currency the server does not follow.</summary>
        internal static IEnumerable<ProtoCIDNews> CalendarOf(string currency, DateTime today)
        {
            if (currency == null || !CountryOfCurrency.TryGetValue(currency, out var country))
            {
                yield break;
            }
            var seed = currency.Sum(c => c);
            // Unlike a real economic calendar, the events here are generated rather than
            // published. Previous, consensus and actual come only from the day number and the
            // currency's character sum.
            for (var day = today.AddDays(-14); day <= today.AddDays(14); day = day.AddDays(1))
            {
                var dayNumber = (int)(day - DateTime.UnixEpoch).TotalDays;
                if ((dayNumber + seed) % 2 != 0)
                {
                    continue;
                }
                var kind = Events[(dayNumber / 2 + seed) % Events.Length];
                var time = day.AddHours(12.5);
                var previous = Math.Round(1 + (dayNumber * 7 + seed) % 40 / 10.0, 1);
                yield return new ProtoCIDNews
                {
                    Id = $"{currency}-{day:yyyyMMdd}",
                    Currency = currency,
                    CountryCode = country,
                    Volatility = kind.Volatility,
                    UtcTimestamp = new DateTimeOffset(time, TimeSpan.Zero).ToUnixTimeMilliseconds(),
                    Name = kind.Name,
                    Previous = previous,
                    Consensus = previous + 0.1,
                    Actual = time < DateTime.UtcNow ? previous + 0.2 : null,
                    Unit = kind.Unit,
                    Description = kind.Description,
                    HtmlDescription = $"<p>{kind.Description}</p>",
                    EventType = kind.Type
                };
            }
        }

        /// <summary>
        /// Unlike Trading Central, which publishes its analysts' levels, this stub derives every
        /// level from the last mid. A medium term steps by 1% of the mid and any other term by
        /// 0.3%. For example, a mid of 1.10000 at medium term gives a step of 0.011, a pivot of
        /// 1.089, resistances of 1.111, 1.122 and 1.133, and supports of 1.078, 1.067 and 1.056.
        /// </summary>
        private static ProtoCIDTradingCentral Target(string symbol, ProtoCIDAnalyticalDataTargetTerm term, double mid)
        {
            var step = mid * (term == ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermMedium ? 0.01 : 0.003);
            var target = new ProtoCIDTradingCentral
            {
                Symbol = symbol,
                Term = term,
                UtcPublishTimestamp = new DateTimeOffset(DateTime.UtcNow.Date, TimeSpan.Zero).ToUnixTimeMilliseconds(),
                Pivot = Math.Round(mid - step, 5),
                StoryTitle = $"{symbol}: above {Math.Round(mid - step, 5)}",
                StorySummary = "Our preference: long positions above the pivot.",
                StoryDetails = "The price holds above its pivot.\n\nA break below it would open the way to the supports."
            };
            target.Resistance.AddRange(new[] { mid + step, mid + 2 * step, mid + 3 * step }.Select(level => Math.Round(level, 5)));
            target.Support.AddRange(new[] { mid - 2 * step, mid - 3 * step, mid - 4 * step }.Select(level => Math.Round(level, 5)));
            return target;
        }
    }
}
