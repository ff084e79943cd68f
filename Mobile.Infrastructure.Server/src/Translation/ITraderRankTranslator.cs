/*
 * Contract for turning a partner rank message into a domain trader rank.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Partner;

namespace Mobile.Infrastructure.Server.Translation
{
    public interface ITraderRankTranslator
    {
        ITraderRank ToDomain(ProtoCIDPartnerRank proto);
    }
}
