/*
 * Instrumentation settings: the product name with version, a test-tools switch and the memory log
 * size.
 */
namespace Mobile.Domain.Application
{
    public interface IInstrumentationConfigurationService
    {
        string SimplifiedProductNameWithVersion { get; }

        bool ShowTestTools { get; }

        int MemoryLogMaxMessages { get; }
    }
}
