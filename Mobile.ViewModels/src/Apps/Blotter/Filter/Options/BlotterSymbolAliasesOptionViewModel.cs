/*
 * Plain option view model plus a command that opens the symbol alias list for the option's item
 * type. TradingCentral maps to TradingCentralSymbolAliasesViewModel and Autochartist to
 * AutochartistSymbolAliasesViewModel. Any other item type throws NotSupportedException during
 * construction, so the factory's Create call fails for it.
 */
using Core.Binding.Core;
using System;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class BlotterSymbolAliasesOptionViewModel : BlotterFilterOptionViewModel, IAliasCheckBoxTreeItemViewModel
    {
        public BlotterSymbolAliasesOptionViewModel(SymbolAliasesOption symbolAliasesOption,
                                                   INavigationCommandFactory navigationCommandFactory)
            : base(symbolAliasesOption)
        {
            Type destinationType;

            switch (symbolAliasesOption.ItemType)
            {
                case BlotterItemType.TradingCentral:
                    destinationType = typeof(TradingCentralSymbolAliasesViewModel);
                    break;
                case BlotterItemType.Autochartist:
                    destinationType = typeof(AutochartistSymbolAliasesViewModel);
                    break;
                default:
                    throw new NotSupportedException(symbolAliasesOption.ItemType.ToString());
            }

            // Created only after destinationType is assigned, which every non-throwing branch
            // above does.
            OpenSymbolAliasesCommand = navigationCommandFactory.Create(destinationType);
        }

        public Core.Binding.Core.IMobileCommand OpenSymbolAliasesCommand { get; }

        /// <summary>
        /// Disposes the navigation command, then lets the base unhook the option events and dispose
        /// the toggle command.
        /// </summary>
        public override void Dispose()
        {
            OpenSymbolAliasesCommand.Dispose();
            base.Dispose();
        }
    }
}
