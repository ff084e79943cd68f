/*
 * Navigatable screen exposing a read-only collection of toolbar item view models.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    public interface IScreenWithToolbar : INavigatableViewModel
    {
        IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
