using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu.Items.LogLevels
{
    public interface IToggleLogLevelMenuItemViewModel : IViewModel, IDisposable
    {
        string Title { get; }
        IMobileCommand Command { get; }
    }
}
