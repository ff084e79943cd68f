/*
 * Serializable pair of settable start and end offsets; nothing checks that Start comes before End.
 */
namespace Mobile.Domain.Extensions
{
    using System;

    [Serializable]
    public struct TimeSpanInterval
	{
        public TimeSpanInterval(TimeSpan start, TimeSpan end)
        {
            this.Start = start;
            this.End = end;
        }

        public TimeSpan Start { get; set; }

        public TimeSpan End { get; set; }
    }
}
