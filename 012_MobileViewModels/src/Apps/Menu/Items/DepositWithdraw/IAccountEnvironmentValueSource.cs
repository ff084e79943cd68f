using System;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Listeners;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IAccountEnvironmentValueSource : IValueSource<EnvironmentType?>, IDisposable
    {
        void OnUpdated();
    }
}
