/*
 * Converts document bytes to a string for messages, and parses a base64 string back to bytes,
 * returning false if it cannot.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    public interface IDocumentContentTranslator
    {
        string ToProto(byte[] content);
        bool TryTranslateToDomain(string base64String, out byte[] bytesContent);
    }
}
