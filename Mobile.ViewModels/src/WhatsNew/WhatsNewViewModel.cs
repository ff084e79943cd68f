/*
 * Backs the What's New page with a fixed list of four feature entries and a Continue command. The
 * entries come from localized strings and are read once in the constructor, so a later culture
 * change does not rebuild them. The list is exposed as a UI-thread collection for binding.
 * Continue asks the navigation service to dispose and close this page. The view model owns both
 * the collection and the command and disposes them after the base.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.WhatsNew
{
    [Export(InstanceKind.InstancePerDependency, typeof(IWhatsNewViewModel))]
    public class WhatsNewViewModel : PageViewModel<EmptyViewModelParameter>, IWhatsNewViewModel
    {
        private readonly INavigationService _navigationService;

        public WhatsNewViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _navigationService = navigationService;

            // The array order is the display order. AsUIThreadCollection turns the plain array
            // into the bindable collection that Items exposes.
            Items = new WhatsNewItem[]
            {
                new(MobileStrings.WN_5_0_AlgoTrading_Title, MobileStrings.WN_5_0_AlgoTrading_Text, WhatsNewIconType.AlgoTrading),
                new(MobileStrings.WN_5_0_OverlayIndicators_Title, MobileStrings.WN_5_0_OverlayIndicators_Text, WhatsNewIconType.OverlayIndicators),
                new(MobileStrings.WN_5_0_ChartScroll_Title, MobileStrings.WN_5_0_ChartScroll_Text, WhatsNewIconType.ChartScroll),
                new(MobileStrings.WN_5_0_SymbolSelectorOnChart_Title, MobileStrings.WN_5_0_SymbolSelectorOnChart_Text, WhatsNewIconType.SymbolSelectorOnChart)
            }.AsUIThreadCollection();

            ContinueCommand = mobileRelayCommandFactory.Create(ExecuteContinue);
        }

        public override string Title => MobileStrings.MainWindow_Whats_New;

        /// <summary>
        /// A fixed identifier, not localized, so analytics records the same value in every culture.
        /// </summary>
        public override string AnalyticScreenId => "WhatsNew";

        public IUIThreadCollection<WhatsNewItem> Items { get; }

        public IMobileCommand ContinueCommand { get; }

        private void ExecuteContinue()
        {
            // The page closes itself through the navigation service rather than through the view.
            // This means Dispose can run as part of closing.
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Items and ContinueCommand are created in the constructor and never handed to anyone
        /// else, so this page must release them here.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Items.Dispose();
            ContinueCommand.Dispose();
        }
    }
}
