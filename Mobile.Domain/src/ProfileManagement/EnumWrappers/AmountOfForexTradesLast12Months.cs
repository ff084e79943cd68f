/*
 * Maps answers about forex trades in the last 12 months to fixed, immutable instances that each
 * carry a nullable enum value, a score and a blank flag for the questionnaire. Two parallel sets
 * share the same enum: the V1 set gives each range a score, while the V0 set labels the enum
 * members differently and scores every answer at zero. Private constructors mean the static fields
 * are the only instances, so callers pick one of them rather than building their own.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    #region V1

    public interface IAmountOfForexTradesLast12Months : IQuestionnaireEnum<Enums.AmountOfForexTradesLast12Months?>
    {
    }

    /// <summary>
    /// V1 set; only this class implements IAmountOfForexTradesLast12Months, so V0 instances cannot
    /// be passed where that interface is required.
    /// </summary>
    public class AmountOfForexTradesLast12Months : IAmountOfForexTradesLast12Months
    {
        private AmountOfForexTradesLast12Months(Enums.AmountOfForexTradesLast12Months? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.AmountOfForexTradesLast12Months? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }
        
        /// <summary>
        /// isBlank defaults to false, so only NotSpecified, which passes true explicitly, reports
        /// IsBlank.
        /// </summary>
        private static AmountOfForexTradesLast12Months New(Enums.AmountOfForexTradesLast12Months? value, int score, bool isBlank = false)
        {
            return new AmountOfForexTradesLast12Months(value, score, isBlank);
        }

        /// <summary>
        /// NotSpecified is the one V1 instance with a null Value; with no Equals override,
        /// instances compare by reference.
        /// </summary>
        public static readonly AmountOfForexTradesLast12Months NotSpecified = New(null, 0, true);
        /// <summary>
        /// Scores rise with the range: Range1 0, Range2 1, Range3 2, Range4 3 and Range5 6, so the
        /// top range scores double the one below it.
        /// </summary>
        public static readonly AmountOfForexTradesLast12Months None = New(Enums.AmountOfForexTradesLast12Months.Range1, 0);
        public static readonly AmountOfForexTradesLast12Months From1To5 = New(Enums.AmountOfForexTradesLast12Months.Range2, 1);
        public static readonly AmountOfForexTradesLast12Months From6To20 = New(Enums.AmountOfForexTradesLast12Months.Range3, 2);
        public static readonly AmountOfForexTradesLast12Months From21To50 = New(Enums.AmountOfForexTradesLast12Months.Range4, 3);
        public static readonly AmountOfForexTradesLast12Months MoreThan50 = New(Enums.AmountOfForexTradesLast12Months.Range5, 6);

        /// <summary>
        /// The obsolete Range6 to Range8 instances keep those enum values reachable but add nothing
        /// to a score.
        /// </summary>
        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12Months Range6 = New(Enums.AmountOfForexTradesLast12Months.Range6, 0);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12Months Range7 = New(Enums.AmountOfForexTradesLast12Months.Range7, 0);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12Months Range8 = New(Enums.AmountOfForexTradesLast12Months.Range8, 0);


    }

    #endregion

    #region V0

    /// <summary>
    /// V0 set; here Range1 reads as 1 to 100 and Range8 as None, while V1 reads Range1 as None, so
    /// a stored enum value only has a meaning together with the set it was chosen from.
    /// </summary>
    public class AmountOfForexTradesLast12MonthsV0 : IQuestionnaireEnum<Enums.AmountOfForexTradesLast12Months?>
    {
        private AmountOfForexTradesLast12MonthsV0(Enums.AmountOfForexTradesLast12Months? value, bool isBlank)
        {
            Value = value;
            IsBlank = isBlank;
        }

        public Enums.AmountOfForexTradesLast12Months? Value { get; }

        /// <summary>
        /// Score is fixed at zero for every V0 instance, NotSpecified included.
        /// </summary>
        public int Score => 0;

        public bool IsBlank { get; }

        private static AmountOfForexTradesLast12MonthsV0 New(Enums.AmountOfForexTradesLast12Months? value, bool isBlank = false)
        {
            return new AmountOfForexTradesLast12MonthsV0(value, isBlank);
        }

        public static readonly AmountOfForexTradesLast12MonthsV0 NotSpecified = New(null, true);
        public static readonly AmountOfForexTradesLast12MonthsV0 From1To100 = New(Enums.AmountOfForexTradesLast12Months.Range1);
        public static readonly AmountOfForexTradesLast12MonthsV0 From100To500 = New(Enums.AmountOfForexTradesLast12Months.Range2);
        public static readonly AmountOfForexTradesLast12MonthsV0 MoreThan500 = New(Enums.AmountOfForexTradesLast12Months.Range3);
        public static readonly AmountOfForexTradesLast12MonthsV0 None = New(Enums.AmountOfForexTradesLast12Months.Range8);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12MonthsV0 Range4 = New(Enums.AmountOfForexTradesLast12Months.Range4);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12MonthsV0 Range5 = New(Enums.AmountOfForexTradesLast12Months.Range5);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12MonthsV0 Range6 = New(Enums.AmountOfForexTradesLast12Months.Range6);

        [System.Obsolete]
        public static readonly AmountOfForexTradesLast12MonthsV0 Range7 = New(Enums.AmountOfForexTradesLast12Months.Range7);
    }

    #endregion
}
