/*
 * Per-dependency string value source for URLs that also reports whether its dependencies are
 * ready.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IUrlValueSourceBase : IValueSourcePerDependency<string>
    {
        public bool AreDependenciesReady { get; }
    }
}
