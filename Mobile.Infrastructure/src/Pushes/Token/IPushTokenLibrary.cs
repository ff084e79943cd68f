using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// The platform's push library; its token can be read once it is ready.
    /// </summary>
    public interface IPushTokenLibrary : IReadyStatusProvider
    {
    }
}
