/*
 * A distinct IResponseErrorTranslator type with no members of its own.
 */
using Mobile.Connection.Connection;

namespace Mobile.Connection.Translators
{
    public interface IServerErrorTranslator : IResponseErrorTranslator
    {
    }
}
