/*
 * Declares a parameterless factory for IPrivateCancellationToken instances.
 */
namespace Core.Tools.Cancellation
{
    public interface IPrivateCancellationTokenFactory
    {
        IPrivateCancellationToken Create();
    }
}
