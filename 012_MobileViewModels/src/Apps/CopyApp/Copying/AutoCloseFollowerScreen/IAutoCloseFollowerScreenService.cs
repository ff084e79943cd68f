using System;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen
{
    public interface IAutoCloseFollowerScreenService : IDisposable
    {
    }
}
