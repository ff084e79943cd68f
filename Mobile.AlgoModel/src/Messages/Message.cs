namespace Mobile.AlgoModel.Messages
{
    /// <summary>
    /// How a dispatcher treats a message while the indicator side is busy with data.
    /// </summary>
    public enum MessageStrategyKind
    {
        Default,
        ProcessableInDataMode
    }

    /// <summary>
    /// A message between the main thread and the indicator side.
    /// </summary>
    public abstract record class Message(MessageStrategyKind StrategyKind);
}
