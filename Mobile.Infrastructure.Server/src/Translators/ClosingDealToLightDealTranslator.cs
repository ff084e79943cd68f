/*
 * Declares ClosingDealToLightDealTranslator as an IClosingDealToLightDealTranslator with no
 * members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class ClosingDealToLightDealTranslator : IClosingDealToLightDealTranslator
    {
    }
}
