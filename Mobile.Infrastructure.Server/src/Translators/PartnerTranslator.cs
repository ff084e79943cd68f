/*
 * Declares PartnerTranslator as an IPartnerTranslator with no members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class PartnerTranslator : IPartnerTranslator
    {
    }
}
