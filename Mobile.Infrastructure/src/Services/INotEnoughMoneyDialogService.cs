/*
 * Contract whose only member is a Dispose method, without deriving from IDisposable.
 */
namespace Mobile.Infrastructure.Services
{
    public interface INotEnoughMoneyDialogService
    {
        void Dispose();
    }
}
