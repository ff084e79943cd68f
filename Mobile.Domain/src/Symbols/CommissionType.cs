/*
 * Lists the bases for calculating commission, such as per lot or a percentage of volume, plus
 * Unspecified.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public enum CommissionType
    {
        PerLot,
        PerMilionUSDVolume,
        PercentageOfVolume,
        QuoteCurrencyPerOneStake,
        Unspecified,
        OpenAndClose,
        OpenAndCloseIndividually,
        RoundTurn,
        TotalUsd,
        PercentPerUnits,
        PercentOfValue,
    }
}
