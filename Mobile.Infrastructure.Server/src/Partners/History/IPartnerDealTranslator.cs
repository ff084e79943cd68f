/*
 * Converts a protobuf introducing broker deal into a domain partner deal.
 */
namespace Mobile.Infrastructure.Server.Partners.History
{
    using Core.Protobuf.Server.Common;
    using Domain.Partner;

    public interface IPartnerDealTranslator
    {
        PartnerDeal ToDomain(ProtoIntroducingBrokerDeal protoObject);
    }
}
