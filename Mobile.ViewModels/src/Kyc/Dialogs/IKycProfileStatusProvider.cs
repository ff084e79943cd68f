/*
 * Exposes the KYC profile status, a changed flag, a Changed event and StoreStatus, and also serves
 * as a readiness status provider.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycProfileStatusProvider : IReadyStatusProvider
    {
        Status Status { get; }
        bool IsStatusChanged { get; }
        event Action Changed;
        void StoreStatus();
    }
}
