/*
 * A separate boolean value source type with no members beyond IValueSource<bool>.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
    public interface IUIThreadTutorialAvailabilityValueSource : IValueSource<bool>
    {
    }
}
