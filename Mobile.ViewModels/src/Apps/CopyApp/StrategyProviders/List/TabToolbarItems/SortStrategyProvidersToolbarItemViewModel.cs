/*
 * Provides the always-visible sort button for the strategy-provider tab toolbar. Its title comes
 * from localized strings, and its command is created once by a factory and opens the sort dialog.
 * Dispose releases that command.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Threading;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    [Export(InstanceKind.PerAppInstance, "Copy", typeof(ISortStrategyProvidersToolbarItemViewModel))]
    public class SortStrategyProvidersToolbarItemViewModel : ViewModel, ISortStrategyProvidersToolbarItemViewModel
    {
        public SortStrategyProvidersToolbarItemViewModel([NotNull] IFactory<IShowSortStrategyProvidersDialogCommand> showSortStrategyProvidersDialogCommandFactory)
        {
            // The kind is fixed as Sort for the lifetime of the item.
            Kind = TabToolbarItemKind.Sort;
            Command = showSortStrategyProvidersDialogCommandFactory.Create();
        }

        public TabToolbarItemKind Kind { get; }
        /// <summary>
        /// Visibility never changes, so no calculated field or change event is needed.
        /// </summary>
        public bool IsVisible => true;
        public Core.Binding.Core.IMobileCommand Command { get; }
        public string Title => MobileStrings.SortStrategies;

        public void Dispose()
        {
            // The null-conditional guards against a factory that returned no command.
            Command?.Dispose();
        }
    }
}
