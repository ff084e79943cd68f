namespace Mobile.Domain.Trading.Commands
{
    /// <summary>
    /// A create-order command filled at market; it reports acceptance through OrderAccepted rather than Done.
    /// </summary>
    public interface IMarketCommand : ICreateOrderCommand
    {
    }
}
