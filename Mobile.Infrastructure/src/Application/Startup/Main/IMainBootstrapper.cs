/*
 * Declares one parameterless Initialize call for the main bootstrapper.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
    public interface IMainBootstrapper
    {
        void Initialize();
    }
}
