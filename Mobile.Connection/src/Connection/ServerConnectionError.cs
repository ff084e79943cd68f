/*
 * A connection error whose message is always the localized generic connection-error string, set
 * when it is constructed.
 */
using Mobile.Domain.Connection;
using Mobile.Connection.Connection;
using LocalizationHelper = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Connection.Connection
{
    public class ServerConnectionError : ConnectionError
    {
        public ServerConnectionError()
            : base(LocalizationHelper.ConnectionError)
        {
        }
    }
}
