using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>A row of a check box tree: a group or one of its items.</summary>
    public interface ICheckBoxTreeViewModel : IViewModel, IDisposable
    {
        string Title { get; }
        IMobileCommand ToggleIsCheckedCommand { get; }
    }

    public interface ICheckBoxTreeItemViewModel : ICheckBoxTreeViewModel
    {
    }

    /// <summary>An item row that also shows details under its title.</summary>
    public interface IDetailsCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
    }

    public interface ICheckBoxTreeGroupViewModel : ICheckBoxTreeViewModel
    {
        /// <summary>Null when only some of the group's items are checked.</summary>
        bool? IsChecked { get; }
    }

    /// <summary>A group shown as one item of another tree, with a button that opens its own settings.</summary>
    public interface ICheckBoxTreeGroupWithSettingsViewModel : ICheckBoxTreeGroupViewModel, ICheckBoxTreeItemViewModel
    {
        IMobileCommand OpenSettingsCommand { get; }
        bool SettingsVisible { get; }
    }
}
