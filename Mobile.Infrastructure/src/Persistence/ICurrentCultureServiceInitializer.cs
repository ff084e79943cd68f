/*
 * Single-call initializer for the current culture service.
 */
namespace Mobile.Infrastructure.Persistence
{
    public interface ICurrentCultureServiceInitializer
    {
        void Initialize();
    }
}
