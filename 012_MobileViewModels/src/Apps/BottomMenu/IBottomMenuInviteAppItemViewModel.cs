using System;
using Core.Container.Attributes;
using Mobile.Domain.Invite;
using Mobile.Domain.Repositories;
using Mobile.Domain.Services;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuInviteAppItemViewModel : IDisposable
    {
        string Caption { get; }
    }
}
