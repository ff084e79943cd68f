/*
 * Contract exposing a string that identifies this client.
 */
namespace Mobile.Connection.Connection
{
    public interface IClientIdentifierProvider
    {
        string ClientIdentifier { get; }
    }
}
