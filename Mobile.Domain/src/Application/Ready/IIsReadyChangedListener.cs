/*
 * Callback that receives the provider whose ready state changed, so one listener can serve several
 * providers.
 */
namespace Mobile.Domain.Application.Ready
{
    public interface IIsReadyChangedListener
    {
        void OnIsReadyChanged(IReadyStatusProvider sender);
    }
}
