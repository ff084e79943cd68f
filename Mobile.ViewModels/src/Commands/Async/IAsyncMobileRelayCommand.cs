/*
 * Asynchronous relay variant of the mobile command contract, with no extra members.
 */
namespace Mobile.ViewModels.Commands.Async
{
    public interface IAsyncMobileRelayCommand : IAsyncMobileCommand
    {
    }
}
