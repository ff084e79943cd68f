/*
 * Exposes whether the current account is limited-risk and is disposable.
 */
namespace Mobile.ViewModels.Accounts
{
    using System;

    public interface ILimitedRiskAwareViewModel : IDisposable
    {
        bool IsCurrentAccountLimitedRisk { get; }
    }
}
