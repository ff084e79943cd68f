/*
 * Checks document content and returns an Error describing any problem found.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement
{
    using Domain.Connection;

    public interface IDocumentContentValidator
    {
        Error TryGetError(string content);
    }
}
