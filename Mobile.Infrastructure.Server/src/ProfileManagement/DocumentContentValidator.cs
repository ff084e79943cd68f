/*
 * Returns a FileTooLargeError for content longer than a fixed limit, and null otherwise.
 */
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Domain.ProfileManagement;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
    [Export(typeof(IDocumentContentValidator))]
    public class DocumentContentValidator : IDocumentContentValidator
    {
        private const int MaxAllowedLegth = 10485760;

        public Error TryGetError(string content)
        {
            // The length is the character count of the Base64 text, not the decoded byte size, and
            // a length exactly at the limit passes.
            if (content.Length > MaxAllowedLegth)
            {
                return new FileTooLargeError("Base64 content of file should not exceed 10MB");
            }

            return null;
        }
    }
}
