/*
 * Disposable source of the invite app name, with a change event.
 */
using System;

namespace Mobile.Domain.Invite
{
    public interface IInviteAppNameProvider : IDisposable
    {
        string GetAppName();

        event Action InviteAppNameChanged;
    }
}
