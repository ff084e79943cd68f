/*
 * Checkbox tree item that also reports a read-only checked state and exposes a command that opens
 * the symbol's aliases.
 */
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using System;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    public interface IAliasCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
        bool IsChecked { get; }
        Core.Binding.Core.IMobileCommand OpenSymbolAliasesCommand { get; }
    }
}
