/*
 * Declares a call that begins initialization and returns nothing to await.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
    public interface IMainApplicationInitializer
    {
        void BeginInitializeAsync();
    }
}
