/*
 * Returns the invite app tabs on request, reports readiness and exposes an Invalidated event;
 * disposable by its owner.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    public interface IInviteAppTabsProvider : IReadyStatusProvider, IDisposable
    {
        ITabViewModel[] GetTabs();
        event Action Invalidated;
    }
}
