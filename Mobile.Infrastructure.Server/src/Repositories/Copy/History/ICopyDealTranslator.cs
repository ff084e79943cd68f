/*
 * Converts one ProtoJMDeal message into a domain copy deal.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.History;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    public interface ICopyDealTranslator
    {
        ICopyDeal Translate(ProtoJMDeal protoJMDeal);
    }
}
