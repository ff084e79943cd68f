/*
 * Ready status provider that also declares its own parameterless Dispose method.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.AgreementConfirm
{
    public interface IEulaConfirmationService : IReadyStatusProviderExtended
    {
        void Dispose();
    }
}
