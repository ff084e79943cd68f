/*
 * Builds the read-only collection of checkbox tree view models that present one mutable filter.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IFilterGroupViewModelCollectionFactory
    {
        IReadOnlyCollection<ICheckBoxTreeViewModel> CreateGroups(IMutableFilter mutableFilter);
    }
}
