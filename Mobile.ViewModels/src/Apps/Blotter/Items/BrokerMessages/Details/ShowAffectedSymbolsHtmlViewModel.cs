/*
 * Detail page for a broker message tied to a currency: it shows the message HTML in a web view and
 * offers a command that opens the list of symbols affected by that currency. Title, HTML and
 * currency arrive only through InitializeAsync; before then they are unset despite their
 * non-nullable types. Back-navigation state is kept in a thread-safe flag alongside a go-back view
 * interaction.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    [Export(typeof(ShowAffectedSymbolsHtmlViewModel), InstanceKind.SingleInstancePerContainerInstance)]
    public sealed class ShowAffectedSymbolsHtmlViewModel : PageViewModel<ShowAffectedSymbolsHtmlViewModelParameters>, IWebViewContainer
    {
        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly INavigationService _navigationService;
        private string? _title;

        public ShowAffectedSymbolsHtmlViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IViewInteraction> viewInteractionFactory
        ) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _navigationService = navigationService;
            // The command exists from construction, but it reads Currency only when invoked, so it
            // uses whatever value InitializeAsync stored.
            ShowAffectedSymbolsCommand = navigationCommandFactory.Create(ShowAffectedSymbols);
            GoBackViewInteraction = viewInteractionFactory.Create();
            _canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
        }

        public string Html { get; private set; } = null!;
        /// <summary>
        /// Private; kept only to pass on to the affected-symbols list.
        /// </summary>
        private string Currency { get; set; } = null!;

        public INavigationCommand ShowAffectedSymbolsCommand { get; }

        public override string AnalyticScreenId => "BrokerNews";

        public override string Title => _title!;

        public bool CanGoBack
        {
            get => _canGoBack.Get();
            set => _canGoBack.Set(value);
        }

        public IViewInteraction GoBackViewInteraction { get; }

        private void ShowAffectedSymbols()
        {
            // Only the currency is forwarded to the list page.
            var parameters = new AffectedSymbolListViewModelParameters
            {
                Currency = Currency
            };
            _navigationService.Push(typeof(AffectedSymbolListViewModel), parameters);
        }

        protected override async Task InitializeAsync(
            ShowAffectedSymbolsHtmlViewModelParameters parameters,
            IPublicCancellationToken cancellationToken
        )
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // A canceled initialization leaves title, HTML and currency unset.
            if (cancellationToken.IsCanceled)
                return;

            _title = parameters.Title;
            Html = parameters.Html;
            Currency = parameters.Currency;
            // One broadcast covers Title, Html and the other bound properties after all three
            // fields are set.
            RaiseAllPropertiesChanged();
        }

        public override void Dispose()
        {
            // Disposes the command and the back flag before the base.
            ShowAffectedSymbolsCommand.Dispose();
            _canGoBack.Dispose();
            base.Dispose();
        }
    }
}
