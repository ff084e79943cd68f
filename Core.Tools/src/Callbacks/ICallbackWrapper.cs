/*
 * Declares a callback that receives a single untyped response object.
 */
namespace Core.Tools.Callbacks
{
    public interface ICallbackWrapper
    {
        void Invoke(object response);
    }
}
