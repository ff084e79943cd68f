/*
 * Immutable text of a target story: a title, a summary and details kept as one string. The details
 * are stored unsplit; splitting on blank lines is left to the reader.
 */
using System;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    public class TradingCentralTargetStory : ITradingCentralTargetStory
    {
        public TradingCentralTargetStory(string title, string summary, string detailsSeparatedByBlankLines)
        {
            Title = title;
            Summary = summary;
            DetailsSeparatedByBlankLines = detailsSeparatedByBlankLines;
        }

        public string Title { get; }
        public string Summary { get; }
        public string DetailsSeparatedByBlankLines { get; }
    }
}
