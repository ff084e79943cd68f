/*
 * Describes one checkbox row in a filter tree: its caption, its checked state, a command that
 * flips that state, and a settable flag that marks the first row of a group.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public interface ISimpleCheckBoxTreeItemViewModel : Controls.CheckBoxTree.ICheckBoxTreeItemViewModel
    {
        string Title { get; }
        bool IsChecked { get; }
        IMobileCommand ToggleIsCheckedCommand { get; }
        bool IsFirstInGroup { get; set; }
    }
}
