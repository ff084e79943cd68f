/*
 * Maps the server's deal status enum onto the domain DealStatus used by translated copy deals.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    public static class ProtoJMDealStatusExtension
    {
        /// <summary>
        /// Six statuses map one to one; any other value throws ArgumentOutOfRangeException, so
        /// CopyDealTranslator.Translate throws for a deal with that status.
        /// </summary>
        public static DealStatus ToDomain(this ProtoJMDealStatus protoStatus)
        {
            return protoStatus switch
            {
                ProtoJMDealStatus.Filled => DealStatus.Filled,
                ProtoJMDealStatus.PartiallyFilled => DealStatus.PartiallyFilled,
                ProtoJMDealStatus.ClosedCompleterely => DealStatus.ClosedCompletely,
                ProtoJMDealStatus.Rejected => DealStatus.Rejected,
                ProtoJMDealStatus.Cancelled => DealStatus.Cancelled,
                ProtoJMDealStatus.ClosedPartially => DealStatus.ClosedPartially,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
