/*
 * Boolean value source contract that adds no members of its own.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.ValueSources
{
    public interface IAppCollectionVisibleOnCurrentScreenValueSource : IValueSource<bool>
    {
    }
}
