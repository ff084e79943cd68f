namespace Mobile.Domain.TrendBars
{
    /// <summary>
    /// Numeric values are not in duration order: Minute5 is 4 and Hour12 is 10, and later frames
    /// are appended from 14. Do not order frames by value.
    /// </summary>
    public enum TimeFrame
    {
        Minute = 0,
        Minute2 = 1,
        Minute3 = 2,
        Minute4 = 3,
        Minute10 = 5,
        Minute15 = 6,
        Minute30 = 7,
        Hour = 8,
        Hour4 = 9,
        Daily = 11,
        Weekly = 12,
        Monthly = 13,
        Minute5 = 4,
        Hour12 = 10,
        Minute6 = 14,
        Minute7 = 15,
        Minute8 = 16,
        Minute9 = 17,
        Minute20 = 18,
        Minute45 = 19,
        Hour2 = 20,
        Hour3 = 21,
        Hour6 = 22,
        Hour8 = 23,
        Day2 = 24,
        Day3 = 25
    }
}
