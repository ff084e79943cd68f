/*
 * Declares ClosePositionDetailsTranslator as an IClosePositionDetailsTranslator with no members of
 * its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class ClosePositionDetailsTranslator : IClosePositionDetailsTranslator
    {
    }
}
