/*
 * Contract for a behavior whose only member is Dispose, which lets its owner end it.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.ProfileManagement;
using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public interface IShowAccountRejectedConfirmationBehavior
    {
        void Dispose();
    }
}
