/*
 * Copies a partner rank message's id, name, parent-partner and broker percentages into a domain
 * TraderRank and converts the volume to decimal; no other fields are read.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Partner;

namespace Mobile.Infrastructure.Server.Translation
{
    public class TraderRankTranslator : ITraderRankTranslator
    {
        public ITraderRank ToDomain(ProtoCIDPartnerRank proto)
        {
            return new TraderRank(proto.Id)
            {
                Name = proto.Name,
                ParentPartnerPercentage = proto.ParentPartnerPercentage,
                BrokerPercentage = proto.BrokerPercentage,
                Volume = (decimal)proto.Volume
            };
        }
    }
}
