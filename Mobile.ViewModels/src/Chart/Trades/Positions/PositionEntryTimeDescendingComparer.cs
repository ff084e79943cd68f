/*
 * Orders positions newest first by their open time.
 */
using Mobile.Domain.Trading.Positions;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    public class PositionEntryTimeDescendingComparer : IComparer<IPosition>
    {
        public int Compare(IPosition x, IPosition y)
        {
            // Null is not ordered: either argument being null throws NullReferenceException, so a
            // list containing null cannot be sorted with this comparer.
            if (x is null || y is null)
                throw new NullReferenceException();
            // The operands are swapped to get descending order. If x opened at 10:00 and y at
            // 11:00, the result is positive, so y sorts before x.
            return y.OpenTime.CompareTo(x.OpenTime);
        }
    }
}
