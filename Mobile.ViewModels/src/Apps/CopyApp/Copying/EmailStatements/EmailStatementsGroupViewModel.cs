/*
 * Works out the group's check state from its rows and changes all the rows through one group
 * command. IsChecked is never stored: it is recomputed from the rows, and any property change on
 * any row raises it again so the view reads it anew. Toggle changes rows only by running each
 * row's own toggle command.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    /// <summary>
    /// Titled group of follower rows: checked when all are, unchecked when none are, null when
    /// mixed; toggling sets every row to the same value.
    /// </summary>
    public class EmailStatementsGroupViewModel : ViewModel, ICheckBoxTreeGroupViewModel
    {
        public EmailStatementsGroupViewModel(string title, IReadOnlyList<IEmailStatementItemViewModel> items,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            Title = title;
            Items = items;
            foreach (var item in Items)
                item.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(IsChecked));
            ToggleIsCheckedCommand = mobileRelayCommandFactory.Create(Toggle);
        }

        public string Title { get; }

        public IReadOnlyList<IEmailStatementItemViewModel> Items { get; }

        public bool? IsChecked
        {
            get
            {
                // An empty group counts as checked, because All returns true for no items.
                if (Items.All(IsItemChecked))
                    return true;
                if (!Items.Any(IsItemChecked))
                    return false;
                return null;
            }
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }

        private static bool IsItemChecked(IEmailStatementItemViewModel item)
        {
            // Only rows of the concrete EmailStatementItemViewModel type can count as checked; any
            // other implementation reads as unchecked.
            return item is EmailStatementItemViewModel viewModel && viewModel.IsChecked;
        }

        private void Toggle()
        {
            // A mixed or unchecked group becomes all checked, and an all-checked group becomes all
            // unchecked. For example, with three rows and one checked, IsChecked is null, newValue
            // is true and the two unchecked rows are toggled.
            var newValue = IsChecked != true;
            foreach (var item in Items.Where(i => IsItemChecked(i) != newValue))
                item.ToggleIsCheckedCommand.Execute();
        }

        public void Dispose()
        {
            // The group disposes the rows it was given, so it owns them.
            foreach (var item in Items)
                item.Dispose();
            ToggleIsCheckedCommand.Dispose();
        }
    }
}
