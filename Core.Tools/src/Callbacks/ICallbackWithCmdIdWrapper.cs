/*
 * Declares a callback that receives an untyped response object together with a command id string.
 */
namespace Core.Tools.Callbacks
{
    public interface ICallbackWithCmdIdWrapper
    {
        void Invoke(object response, string cmdId);
    }
}
