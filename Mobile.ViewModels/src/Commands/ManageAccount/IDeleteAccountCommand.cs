/*
 * Declares no members; it only names an asynchronous mobile command type.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.ManageAccount
{
    public interface IDeleteAccountCommand : IAsyncMobileCommand
    {
    }
}
