/*
 * Declares the IBbspTargetsTranslator interface, which has no members.
 */
namespace Mobile.Infrastructure.Server.Trading.Signals.Bbsp
{
    public interface IBbspTargetsTranslator
    {
    }
}
