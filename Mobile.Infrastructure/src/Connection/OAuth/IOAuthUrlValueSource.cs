/*
 * A string value source for the OAuth url, adding no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.OAuth
{
    public interface IOAuthUrlValueSource : IValueSource<string>
    {
    }
}
