/*
 * Toolbar item that holds a read-only collection of nested menu items.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    public interface IToolbarMenuViewModel : IToolbarItemViewModel
    {
        IReadOnlyCollection<IToolbarItemViewModel> MenuItems { get; }
    }
}
