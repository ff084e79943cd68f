using System;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Tools.Time;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Infrastructure.Server.Trading.Signals.TradingCentral
{
    /// <summary>
    /// A target's levels, pivot, story and image as ProtoCIDTradingCentral carries them; a target
    /// without a story title has no story.
    /// </summary>
    public class TradingCentralTargetsTranslator : ITradingCentralTargetsTranslator
    {
        /// <summary>
        /// Each level list is copied into a new decimal array, so the result keeps no reference to
        /// the message's repeated fields. An empty list gives an empty array.
        /// </summary>
        public ITradingCentralTargetData ToDomain(ProtoCIDTradingCentral proto)
        {
            return new TargetData
            {
                SymbolAlias = proto.Symbol,
                UtcPublishTime = proto.UtcPublishTimestamp.GetDateTimeFromMilliseconds(),
                ResistanceLevels = proto.Resistance.Select(level => (decimal)level).ToArray(),
                SupportLevels = proto.Support.Select(level => (decimal)level).ToArray(),
                Pivot = (decimal)proto.Pivot,
                Story = string.IsNullOrEmpty(proto.StoryTitle) ? null : new TradingCentralTargetStory(proto.StoryTitle, proto.StorySummary, proto.StoryDetails),
                ImageUrl = proto.ImageUrl
            };
        }

        private sealed class TargetData : ITradingCentralTargetData
        {
            public string SymbolAlias { get; init; }
            public DateTime UtcPublishTime { get; init; }
            public decimal[] ResistanceLevels { get; init; }
            public decimal[] SupportLevels { get; init; }
            public decimal Pivot { get; init; }
            public TradingCentralTargetStory Story { get; init; }
            public string ImageUrl { get; init; }
        }
    }
}
