/*
 * Maps a result that carries a response to an Error value.
 */
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection
{
    public interface IResponseErrorTranslator
    {
        Error Translate(IResultWithResponse result);
    }
}
