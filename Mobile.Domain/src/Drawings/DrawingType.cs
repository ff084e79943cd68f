/*
 * Every kind of chart drawing, numbered 0 to 28. The names after RiskReward are aliases that reuse
 * an existing value and add no new kind.
 */
namespace Mobile.Domain.Drawings
{
    public enum DrawingType
    {
        HorizontalLine = 0,
        VerticalLine = 1,
        TrendLine = 2,
        RayLine = 3,
        FibonacciRetracement = 4,
        FibonacciExpansion = 5,
        EquidistantChannel = 6,
        Rectangle = 7,
        Text = 8,
        Ellipse = 9,
        ArrowLine = 10,
        Triangle = 11,
        AndrewsPitchfork = 12,
        SchiffPitchfork = 13,
        ModifiedSchiffPitchfork = 14,
        FibonacciArc = 15,
        FibonacciTimezones = 16,
        FibonacciFan = 17,
        UpArrow = 18,
        DownArrow = 19,
        Circle = 20,
        Square = 21,
        Diamond = 22,
        Star = 23,
        UpTriangle = 24,
        DownTriangle = 25,
        PencilWeb = 26,
        PencilDesktop = 27,
        RiskReward = 28,

        // Other names of the same kinds.
        Ray = RayLine,
        /// <summary>
        /// Because aliases share values, a switch cannot carry case labels for both names of one
        /// kind. ToString on such a value may also return either name, so persisted names can
        /// differ from the one written in code.
        /// </summary>
        EquidistantPriceChannel = EquidistantChannel,
        PitchforkAndrews = AndrewsPitchfork,
        PitchforkSchiff = SchiffPitchfork,
        PitchforkModifiedSchiff = ModifiedSchiffPitchfork,
        TextAsSubject = Text,
        FibonacciTimezone = FibonacciTimezones
    }
}
