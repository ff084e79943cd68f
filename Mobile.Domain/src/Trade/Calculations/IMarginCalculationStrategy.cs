namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// Total margin of one symbol from the margins of its buy and sell positions.
    /// </summary>
    public interface IMarginCalculationStrategy
    {
        decimal Calculate(decimal buyMargin, decimal sellMargin);
    }
}
