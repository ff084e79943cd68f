using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    public interface ICrashTestWithTimeoutCommand : IMobileCommand
    {
    }
}
