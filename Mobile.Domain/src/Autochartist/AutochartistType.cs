namespace Mobile.Domain.Autochartist
{
    /// <summary>Values follow the service's pattern kinds (forecast, breakout of a key level, Fibonacci).</summary>
    public enum AutochartistType
    {
        Forecast = 1,
        KeyLevel = 2,
        Fibonacci = 3,
        Breakout = 4,
    }
}
