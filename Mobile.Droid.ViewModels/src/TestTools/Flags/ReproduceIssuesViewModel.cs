using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>
    /// Test screen that shows all flags and the input controls; the view holds the content.
    /// </summary>
    public class ReproduceIssuesViewModel : PageViewModel<EmptyViewModelParameter>
    {
        public ReproduceIssuesViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
        }

        public override string AnalyticScreenId => AnalyticScreen.ReproduceIssuesTestTool;
    }
}
