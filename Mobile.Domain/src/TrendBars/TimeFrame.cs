/*
 * Lists chart time frames with long names first, then short codes such as M1, H4 and D1 as aliases
 * that share the same numbers.
 */
namespace Mobile.Domain.TrendBars
{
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
        /// <summary>
        /// Declared out of order, but numbered 4 and 10 so that values 0 to 13 rise with frame
        /// length; values from 14 up do not follow length, so comparing values does not compare
        /// durations.
        /// </summary>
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
        Day3 = 25,

        // Short names that the server mappings and period code use for the same frames.
        M1 = Minute,
        M2 = Minute2,
        M3 = Minute3,
        M4 = Minute4,
        M5 = Minute5,
        M6 = Minute6,
        M7 = Minute7,
        M8 = Minute8,
        M9 = Minute9,
        M10 = Minute10,
        M15 = Minute15,
        M20 = Minute20,
        M30 = Minute30,
        M45 = Minute45,
        H1 = Hour,
        H2 = Hour2,
        H3 = Hour3,
        H4 = Hour4,
        H6 = Hour6,
        H8 = Hour8,
        H12 = Hour12,
        D1 = Daily,
        D2 = Day2,
        D3 = Day3,
        W1 = Weekly,
        /// <summary>
        /// MN and MN1 both alias Monthly; because several names share one value, turning a value
        /// back into a name can return either spelling.
        /// </summary>
        MN = Monthly,
        MN1 = Monthly
    }
}
