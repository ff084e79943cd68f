/*
 * Turns a server error response into message text for the user.
 */
using Core.Protobuf.Common;

namespace Mobile.Connection.Connection.CId.Translators
{
    public interface ICIdErrorMessageTranslator
    {
        string GetUserFriendlyMessage(IErrorResponse errorResponse);
    }
}
