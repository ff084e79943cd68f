namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// One execution of a broker; its id orders the broker items, group headers and footers.
    /// </summary>
    public interface IBrokerExecution
    {
        long BrokerExecutionId { get; }
    }
}
