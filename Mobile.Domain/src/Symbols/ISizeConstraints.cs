namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// The sizes an order may have: from Min to Max in steps of Step.
    /// </summary>
    public interface ISizeConstraints
    {
        decimal Min { get; }

        decimal Max { get; }

        decimal Step { get; }
    }
}
