using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    public interface ICheckRaiseEventWithoutSubscribersCommand : IMobileCommand
    {
    }
}
