/*
 * Exposes the preferred language as a string through a get-only property.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    public interface ICIdPreferredLanguageProvider
    {
        string PreferredLanguage { get; }
    }
}
