namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>A news message a broker sent to the blotter.</summary>
    public interface IBrokerMessageNewsItem : IBlotterItem
    {
        string Title { get; }

        string Summary { get; }

        /// <summary>Empty or null when the message has no image.</summary>
        string ImageUrl { get; }
    }
}
