namespace Mobile.Domain.Account
{
    /// <summary>
    /// Leverage is the zero value and the value Reset restores.
    /// </summary>
    public enum LimitedRiskMarginCalculationStrategy
    {
        Leverage,
        Gsl,
        GslAndLeverage,
        ByBothSidesPositions,
        ByMostLossyPosition,
        Disabled
    }
}
