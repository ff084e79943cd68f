/*
 * Holds the period names used in chart JSON as string constants, grouped into minute, hour,
 * day/week/month, Heikin-Ashi, tick, Renko and range periods. Each value comes from nameof, so a
 * constant's text always equals its identifier; for example, M15 holds "M15" and Ra7500 holds
 * "Ra7500". Because they are const, the values are copied into callers at compile time, so a
 * change here reaches them only once they are rebuilt.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
    public static class PeriodJson
    {
        //Minutes
        public const string M1 = nameof( M1 );
        /// <summary>
        /// Minute steps run from 1 through 10, then jump to 15, 20, 30 and 45; there is no M11 or
        /// M60, and sixty minutes appear only as H1.
        /// </summary>
        public const string M2 = nameof( M2 );
        public const string M3 = nameof( M3 );
        public const string M4 = nameof( M4 );
        public const string M5 = nameof( M5 );
        public const string M6 = nameof( M6 );
        public const string M7 = nameof( M7 );
        public const string M8 = nameof( M8 );
        public const string M9 = nameof( M9 );
        public const string M10 = nameof( M10 );
        public const string M15 = nameof( M15 );
        public const string M20 = nameof( M20 );
        public const string M30 = nameof( M30 );
        public const string M45 = nameof( M45 );
        //Hours
        public const string H1 = nameof( H1 );
        /// <summary>
        /// Hour steps are 1, 2, 3, 4, 6, 8 and 12; names such as H5 or H24 do not exist, and one
        /// day is D1.
        /// </summary>
        public const string H2 = nameof( H2 );
        public const string H3 = nameof( H3 );
        public const string H4 = nameof( H4 );
        public const string H6 = nameof( H6 );
        public const string H8 = nameof( H8 );
        public const string H12 = nameof( H12 );
        //Other times
        public const string D1 = nameof( D1 );
        public const string D2 = nameof( D2 );
        public const string D3 = nameof( D3 );
        public const string W1 = nameof( W1 );
        /// <summary>
        /// MN1 starts with the same letter as the minute names, so code that picks a unit by prefix
        /// must test for MN before M.
        /// </summary>
        public const string MN1 = nameof( MN1 );

        //HeikenAshi Chart Periods
        public const string HAM1 = nameof( HAM1 );
        /// <summary>
        /// Every Heikin-Ashi name is HA followed by a regular time period name, for example HA plus
        /// M5 gives HAM5, and the two sets match one for one.
        /// </summary>
        public const string HAM2 = nameof( HAM2 );
        public const string HAM3 = nameof( HAM3 );
        public const string HAM4 = nameof( HAM4 );
        public const string HAM5 = nameof( HAM5 );
        public const string HAM6 = nameof( HAM6 );
        public const string HAM7 = nameof( HAM7 );
        public const string HAM8 = nameof( HAM8 );
        public const string HAM9 = nameof( HAM9 );
        public const string HAM10 = nameof( HAM10 );
        public const string HAM15 = nameof( HAM15 );
        public const string HAM20 = nameof( HAM20 );
        public const string HAM30 = nameof( HAM30 );
        public const string HAM45 = nameof( HAM45 );

        /// <summary>
        /// The HAH names mirror the hour set exactly, so just as there is no H5 there is no HAH5.
        /// </summary>
        public const string HAH1 = nameof( HAH1 );
        public const string HAH2 = nameof( HAH2 );
        public const string HAH3 = nameof( HAH3 );
        public const string HAH4 = nameof( HAH4 );
        public const string HAH6 = nameof( HAH6 );
        public const string HAH8 = nameof( HAH8 );
        public const string HAH12 = nameof( HAH12 );

        /// <summary>
        /// HAD1 through HAMN1 mirror D1, D2, D3, W1 and MN1.
        /// </summary>
        public const string HAD1 = nameof( HAD1 );
        public const string HAD2 = nameof( HAD2 );
        public const string HAD3 = nameof( HAD3 );
        public const string HAW1 = nameof( HAW1 );
        /// <summary>
        /// HAMN1 shares the HAM prefix with the Heikin-Ashi minute names, so the same MN-before-M
        /// ordering applies after HA is stripped.
        /// </summary>
        public const string HAMN1 = nameof( HAMN1 );

        //Tick Chart
        public const string T1 = nameof( T1 );
        /// <summary>
        /// Tick counts go from 1 to 10, then 15 to 30 in steps of five, then 40 through 1000 at
        /// irregular steps.
        /// </summary>
        public const string T2 = nameof( T2 );
        public const string T3 = nameof( T3 );
        public const string T4 = nameof( T4 );
        public const string T5 = nameof( T5 );
        public const string T6 = nameof( T6 );
        public const string T7 = nameof( T7 );
        public const string T8 = nameof( T8 );
        public const string T9 = nameof( T9 );
        public const string T10 = nameof( T10 );
        public const string T15 = nameof ( T15 );
        public const string T20 = nameof( T20 );
        public const string T25 = nameof( T25 );
        public const string T30 = nameof( T30 );
        public const string T40 = nameof( T40 );
        public const string T50 = nameof( T50 );
        public const string T60 = nameof( T60 );
        public const string T80 = nameof( T80 );
        public const string T90 = nameof( T90 );
        public const string T100 = nameof( T100 );
        public const string T150 = nameof( T150 );
        public const string T200 = nameof( T200 );
        public const string T250 = nameof( T250 );
        public const string T300 = nameof( T300 );
        public const string T500 = nameof( T500 );
        public const string T750 = nameof( T750 );
        public const string T1000 = nameof( T1000 );
        //Renko Chart
        public const string Re1 = nameof( Re1 );
        /// <summary>
        /// Renko sizes run from 1 to 10, then 15 to 50 in steps of five, then 100, 150, 200, 300,
        /// 500, 800, 1000 and 2000.
        /// </summary>
        public const string Re2 = nameof( Re2 );
        public const string Re3 = nameof( Re3 );
        public const string Re4 = nameof( Re4 );
        public const string Re5 = nameof( Re5 );
        public const string Re6 = nameof( Re6 );
        public const string Re7 = nameof( Re7 );
        public const string Re8 = nameof( Re8 );
        public const string Re9 = nameof( Re9 );
        public const string Re10 = nameof( Re10 );
        public const string Re15 = nameof( Re15 );
        public const string Re20 = nameof( Re20 );
        public const string Re25 = nameof( Re25 );
        public const string Re30 = nameof( Re30 );
        public const string Re35 = nameof( Re35 );
        public const string Re40 = nameof( Re40 );
        public const string Re45 = nameof( Re45 );
        public const string Re50 = nameof( Re50 );
        public const string Re100 = nameof( Re100 );
        public const string Re150 = nameof( Re150 );
        public const string Re200 = nameof( Re200 );
        public const string Re300 = nameof( Re300 );
        public const string Re500 = nameof( Re500 );
        public const string Re800 = nameof( Re800 );
        public const string Re1000 = nameof( Re1000 );
        public const string Re2000 = nameof( Re2000 );
        //Range Chart
        public const string Ra1 = nameof( Ra1 );
        /// <summary>
        /// Range names share the R initial with the Renko names, so prefix matching must tell Ra
        /// from Re. Sizes here run from 1 to 5, then 8, 10, 20 and on up to 10000.
        /// </summary>
        public const string Ra2 = nameof( Ra2 );
        public const string Ra3 = nameof( Ra3 );
        public const string Ra4 = nameof( Ra4 );
        public const string Ra5 = nameof( Ra5 );
        public const string Ra8 = nameof( Ra8 );
        public const string Ra10 = nameof( Ra10 );
        public const string Ra20 = nameof( Ra20 );
        public const string Ra30 = nameof( Ra30 );
        public const string Ra50 = nameof( Ra50 );
        public const string Ra80 = nameof( Ra80 );
        public const string Ra100 = nameof( Ra100 );
        public const string Ra150 = nameof( Ra150 );
        public const string Ra200 = nameof( Ra200 );
        public const string Ra300 = nameof( Ra300 );
        public const string Ra500 = nameof( Ra500 );
        public const string Ra800 = nameof( Ra800 );
        public const string Ra1000 = nameof( Ra1000 );
        public const string Ra2000 = nameof( Ra2000 );
        public const string Ra5000 = nameof( Ra5000 );
        public const string Ra7500 = nameof( Ra7500 );
        public const string Ra10000 = nameof( Ra10000 );
    }
}
