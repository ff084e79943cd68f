/*
 * A boolean value source for the authentication view model, adding no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.ValueSources
{
    public interface IAuthenticationViewModelShownValueSource : IValueSource<bool>
    {
    }
}
