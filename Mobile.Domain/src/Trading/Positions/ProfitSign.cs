/*
 * Sign categories for profits; Position uses Unknown, Positive, Negative and Neutral.
 */
using System;

namespace Mobile.Domain.Trading.Positions
{
    public enum ProfitSign
    {
        Loss,
        NegativeOrZero,
        Neutral,
        Unspecified,
        Unknown,
        Positive,
        Negative,
    }
}
