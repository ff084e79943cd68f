/*
 * Reports whether the invite feature is enabled and raises an event when that changes.
 */
using System;

namespace Mobile.Domain.Invite
{
    public interface IInviteAppEnabilityProvider
    {
        bool IsInviteAppEnabled { get; }

        event Action InviteAppEnabilityChanged;
    }
}
