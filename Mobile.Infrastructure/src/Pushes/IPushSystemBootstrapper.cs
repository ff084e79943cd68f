/*
 * Offers one parameterless Start call for the push subsystem.
 */
namespace Mobile.Infrastructure.Pushes
{
    public interface IPushSystemBootstrapper
    {
        void Start();
    }
}
