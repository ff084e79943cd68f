/*
 * Disposable value source of a nullable environment type that also exposes an OnUpdated method.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IAccountEnvironmentValueSource : IValueSource<EnvironmentType?>, IDisposable
    {
        void OnUpdated();
    }
}
