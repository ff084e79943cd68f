/*
 * Declares one parameterless call that initializes the current app when needed.
 */
namespace Mobile.Infrastructure.Application
{
    public interface ICurrentAppAutomaticInitializationService
    {
        void InitializeCurrentAppIfNeeded();
    }
}
