using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>A news message a broker sent to the blotter.</summary>
    public interface IBrokerMessageNewsItem : IBlotterNewsItem
    {
    }
}
