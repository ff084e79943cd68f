/*
 * Creates an IBbspTarget for one symbol alias.
 */
using Mobile.Domain.Trading.Signals.Bbsp;

namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    public interface IBbspTargetFactory
    {
        IBbspTarget Create(string symbolAlias);
    }
}
