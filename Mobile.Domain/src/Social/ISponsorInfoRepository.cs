/*
 * Exposes the current sponsor info through a ready-status provider, together with a
 * SponsorInfoChanged event for observers. AttributeWithLink takes a nickname and an invite link
 * and returns nothing, so callers that need its effect read SponsorInfo afterwards or subscribe to
 * the event.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Core.Tools.TimeoutHelpers;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using Mobile.Domain.Partner;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Social
{
    public interface ISponsorInfoRepository : IReadyStatusProvider
    {
        event Action SponsorInfoChanged;
        void AttributeWithLink(string nickname, string inviteLink);
        ISponsorInfo SponsorInfo { get; }
    }
}
