/*
 * Lists the categories a measured event can carry; the Measure overloads of IPerformanceMeasurer
 * default to Unspecified.
 */
namespace Core.Tools.Application.Instrumentation.Performance
{
    public enum PerformanceEventKind
    {
        Unspecified,
        Root,
        UICreation,
        BootstrapperInitialization,
        Container,
        Startup,
        Action,
        Other
    }
}
