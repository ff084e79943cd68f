namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// Stored by its integer value: append new members only.
    /// </summary>
    public enum MovingAverageType
    {
        Simple,
        Exponential,
        Weighted,
        Triangular,
        WilderSmoothing
    }
}
