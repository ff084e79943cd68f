namespace Mobile.Domain.Context
{
    /// <summary>
    /// The limit range of a stop-limit order being edited.
    /// </summary>
    public interface IStopLimitRangeContext : IContext<decimal>
    {
        void Reset();
    }
}
