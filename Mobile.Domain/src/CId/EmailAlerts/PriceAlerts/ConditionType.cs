namespace Mobile.Domain.CId.EmailAlerts.PriceAlerts
{
    /// <summary>
    /// Explicit values fix the integers; both conditions include equality.
    /// </summary>
    public enum ConditionType
    {
        GreaterOrEqual = 0,
        LessOrEqual = 1,

        // Other names the callers use for the same two conditions.
        GreaterThan = GreaterOrEqual,
        LessThan = LessOrEqual,
        Above = GreaterOrEqual,
        Below = LessOrEqual,
        GreaterThanOrEqualTo = GreaterOrEqual
    }
}
