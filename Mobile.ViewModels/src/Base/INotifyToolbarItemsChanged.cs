/*
 * Raises a parameterless event when the toolbar items change.
 */
using System;

namespace Mobile.ViewModels.Base
{
    public interface INotifyToolbarItemsChanged
    {
        event Action ToolbarItemsChanged;
    }
}
