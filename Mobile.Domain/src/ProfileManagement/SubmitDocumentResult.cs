/*
 * Extends a server result with the nullable id of a submitted document, which the constructor sets
 * once alongside the success flag and error.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;

namespace Mobile.Domain.ProfileManagement
{
    public class SubmitDocumentResult : ServerResult
    {
        public SubmitDocumentResult(bool succeed, Error error, long? documentId)
            : base(succeed, error)
        {
            DocumentId = documentId;
        }

        public long? DocumentId { get; }
    }
}
