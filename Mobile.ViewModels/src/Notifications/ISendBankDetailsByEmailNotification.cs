/*
 * Exposes only a caption and a description to display.
 */
namespace Mobile.ViewModels.Notifications
{
    public interface ISendBankDetailsByEmailNotification
    {
        string Caption { get; }
        string Description { get; }
    }
}
