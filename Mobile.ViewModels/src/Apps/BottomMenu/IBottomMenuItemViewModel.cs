/*
 * Base contract of a disposable bottom menu item: a caption and the command it runs.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuItemViewModel : IViewModel, System.IDisposable
    {
        string Caption { get; }
        IMobileCommand Command { get; }
    }
}
