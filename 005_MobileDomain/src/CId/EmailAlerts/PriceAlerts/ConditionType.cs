namespace Mobile.Domain.CId.EmailAlerts.PriceAlerts
{
    /// <summary>
    /// Explicit values fix the integers; both conditions include equality.
    /// </summary>
    public enum ConditionType
    {
        GreaterOrEqual = 0,
        LessOrEqual = 1,
    }
}
