/*
 * Interface for items that expose their broker execution as read-only.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    public interface IBrokerItemViewModel
    {
        IBrokerExecution BrokerExecution { get; }
    }
}
