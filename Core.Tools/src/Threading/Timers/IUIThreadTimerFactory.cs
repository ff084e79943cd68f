/*
 * Declares a parameterless factory for IUIThreadTimer instances.
 */
namespace Core.Tools.Threading.Timers
{
    public interface IUIThreadTimerFactory
    {
        IUIThreadTimer Create();
    }
}
