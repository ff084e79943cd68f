/*
 * Marks a bool value source; it adds no members to IValueSource.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    public interface ICopyAppOnceActivatedValueSource : IValueSource<bool>
    {
    }
}
