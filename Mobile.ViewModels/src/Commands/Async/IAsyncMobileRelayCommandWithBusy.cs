/*
 * Relay command contract that is also busy-aware; it adds no members itself.
 */
namespace Mobile.ViewModels.Commands.Async
{
    public interface IAsyncMobileRelayCommandWithBusy : IAsyncMobileRelayCommand
    {
    }
}
