/*
 * Creates a per-dependency string value source that supplies the time text for one blotter item.
 */
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.ValueSources
{
    public interface IBlotterTimeValueSourceFactory
    {
        IValueSourcePerDependency<string> Create(IBlotterItem item);
    }
}
