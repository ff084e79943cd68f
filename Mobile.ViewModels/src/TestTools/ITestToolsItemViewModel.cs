/*
 * One test tools menu entry with a title, an optional menu icon and the command it runs. It is
 * disposable.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools
{
    public interface ITestToolsItemViewModel : IDisposable
    {
        string Title { get; }

        MenuIconType? IconType { get; }

        IMobileCommand Command { get; }
    }
}
