/*
 * Reuses the response error translator contract unchanged, as a distinct type.
 */
namespace Mobile.Connection.Connection.CId.Translators
{
    public interface ICIdErrorTranslator : IResponseErrorTranslator
    {
    }
}
