/*
 * Creates a new domain BbspTarget for the given symbol alias on every call and is registered as
 * the singleton IBbspTargetFactory.
 */
using Mobile.Domain.Trading.Signals.Bbsp;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    [Export(InstanceKind.Singleton, typeof(IBbspTargetFactory))]
    public class BbspTargetFactory : IBbspTargetFactory
    {
        public IBbspTarget Create(string symbolAlias) =>
            new Domain.Trading.Signals.Bbsp.BbspTarget(symbolAlias);
    }
}
