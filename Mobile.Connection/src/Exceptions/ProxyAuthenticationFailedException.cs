/*
 * A proxy failure with no message or inner exception, told apart only by its type.
 */
namespace Mobile.Connection.Exceptions
{
    public class ProxyAuthenticationFailedException : ProxyConnectionFailedExceptionBase
    {
    }
}
