/*
 * Empty parameter type; the broker messages page takes no input.
 */
namespace Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages
{
    public class BrokerMessagesViewModelParameters
    { }
}
