/*
 * Holds the current profile ribbon rule and offers two separate events, Changed and
 * ProtoEventReceived, plus ready status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account.InAppRules;
using System;

namespace Mobile.Domain.Account
{
    public interface IOAuthFluidOnBoardingRepository : IReadyStatusProvider
    {
        CIdUserProfileRibbonRule Rule { get; }
        event Action Changed;
        event Action ProtoEventReceived;
    }
}
