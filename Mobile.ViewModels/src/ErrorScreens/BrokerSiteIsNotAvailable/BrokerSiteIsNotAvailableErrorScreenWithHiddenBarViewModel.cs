/*
 * A variant of the broker-site error screen that passes an empty title and inherits all other
 * behaviour. WebViewErrorScreenService creates it when ShowBrokerSiteIsNotAvailableErrorScreen is
 * called without a title.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.Broker;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable;
using Mobile.ViewModels.ErrorScreens.InternetDisconnected;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable
{
    /// <summary>
    /// It is registered under its own interface, so the title-less factory in
    /// WebViewErrorScreenService can create this type separately from the titled screen.
    /// </summary>
    [Export(typeof (IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel), InstanceKind.Transient)]
    public class BrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel : BrokerSiteIsNotAvailableErrorScreenViewModel,
                                                                             IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel
    {
        public BrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel(
            INavigationService navigationService,
            TaskCompletionSource<bool> taskCompletionSource,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBrokerContactInfoProvider brokerContactInfoProvider,
            IBuildConfiguration buildConfiguration)
            : base(navigationService, taskCompletionSource, string.Empty, singularAsyncOperationFactory, brokerContactInfoProvider, buildConfiguration)
        {
        }
    }
}
