/*
 * Looks up the Bbsp target for one symbol alias, handed back inside a ReferenceCounter.IRW
 * wrapper.
 */
namespace Mobile.Domain.Trading.Signals.Bbsp
{
    public interface IBbspTargetRepository
    {
        ReferenceCounter.IRW<IBbspTarget> GetSingleTarget(string symbolAlias);
    }
}
