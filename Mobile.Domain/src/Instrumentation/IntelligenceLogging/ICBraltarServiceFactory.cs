/*
 * Factory that creates an ICBraltarService instance.
 */
namespace Mobile.Domain.Instrumentation.IntelligenceLogging
{
    public interface ICBraltarServiceFactory
    {
        ICBraltarService Create();
    }
}
