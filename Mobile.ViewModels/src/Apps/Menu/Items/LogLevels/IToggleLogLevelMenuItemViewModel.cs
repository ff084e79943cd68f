/*
 * Disposable test tools item contract for toggling the log level, exposing a title and a command.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu.Items.LogLevels
{
    public interface IToggleLogLevelMenuItemViewModel : IViewModel, IDisposable, Mobile.ViewModels.TestTools.ITestToolsItemViewModel
    {
        string Title { get; }
        IMobileCommand Command { get; }
    }
}
