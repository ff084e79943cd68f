/*
 * Hosts two child screens, login and sign-up, and switches between them with the IsLoginView flag.
 * Both children are created with this page as their navigation provider, so their switch requests
 * come back to NavigateToLoginView and NavigateToSignUp. Each change of the flag reports the
 * opened analytics event of the child that becomes visible. The analytics screen id also follows
 * the flag. Initialization applies the requested starting view, and the page disposes its children
 * with itself.
 */
using System.Threading.Tasks;
using Core.Binding.Attributes;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato;

[Export(InstanceKind.Contextual, typeof(SolsatoAuthenticationViewModel))]
public class SolsatoAuthenticationViewModel : PageViewModel<SolsatoAuthenticationViewModelParameters>, IPageViewModelWithoutBackStack,
                                             ISolsatoAuthenticationViewModelNavigationProvider, IRequireFullScreenTabletLayout, IHidesActionBar
{
    private const bool InitialIsLoginView = false; // Always show SignUp first

    private readonly IMobileThreadSafeField<bool> _isLoginViewField;

    public SolsatoAuthenticationViewModel(
        [NotNull] CIdLoginViewModelValidator validator,
        [NotNull] IFactory<ISolsatoAuthenticationViewModelNavigationProvider, ISolsatoCIdLoginViewModel> solsatoCIdLoginViewModelFactory,
        [NotNull] IFactory<ISolsatoAuthenticationViewModelNavigationProvider, ISolsatoCIdCreateAccountViewModel> solsatoCIdCreateAccountViewModelFactory,
        [NotNull] IMainThreadDispatcher mainThreadDispatcher,
        [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        [NotNull] IValidationAdapterFactory validationAdapterFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory, validator, validationAdapterFactory,
                                                                             ValidationMode.OnPropertyChanged)
    {
        // Construction must happen on the main thread; the assert checks this before the children
        // are built.
        ThreadAssert.IsMain();

        // Passing this page lets each child switch the visible screen without knowing the host
        // type.
        SolsatoCIdLoginViewModel = solsatoCIdLoginViewModelFactory.Create(this);
        SolsatoCIdCreateAccountViewModel = solsatoCIdCreateAccountViewModelFactory.Create(this);

        // The change callback reports the opened event of whichever child is now current.
        _isLoginViewField = MobileThreadSafeFields.CreateMutable(this, InitialIsLoginView, TrackOpenedEvent);
    }

    public ISolsatoCIdLoginViewModel SolsatoCIdLoginViewModel { get; }

    public ISolsatoCIdCreateAccountViewModel SolsatoCIdCreateAccountViewModel { get; }

    public bool IsLoginView
    {
        get => _isLoginViewField.Get();
        [UsedImplicitly]
        set => _isLoginViewField.Set(value);
    }

    /// <summary>
    /// Recomputed on each read, so it reports the screen currently shown.
    /// </summary>
    public override string AnalyticScreenId => IsLoginView     ?
                                                   "SolsatoLogin" :
                                                   "SolsatoSignUp";

    public void NavigateToLoginView() => IsLoginView = true;

    public void NavigateToSignUp() => IsLoginView = false;

    private void TrackOpenedEvent()
    {
        if (IsLoginView)
        {
            SolsatoCIdLoginViewModel.TrackOpenedEvent();
        }
        else
        {
            SolsatoCIdCreateAccountViewModel.TrackOpenedEvent();
        }
    }

    protected override Task InitializeAsync(SolsatoAuthenticationViewModelParameters parameters, IPublicCancellationToken cancellationToken)
    {
        // The field starts out false. A request for sign-up therefore leaves the value as it is,
        // while a request for login switches it to true.
        IsLoginView = parameters.IsLoginViewShouldBeOpened;

        // Track opened event here for initial opened screen, because in other cases corresponding ViewModel handle analytics themself
        if (IsLoginView is false)
        {
            TrackOpenedEvent();
        }

        return base.InitializeAsync(parameters, cancellationToken);
    }

    /// <summary>
    /// Releases the field first so no further switch callbacks reach the children, then the
    /// children, then the base page.
    /// </summary>
    public override void Dispose()
    {
        _isLoginViewField.Dispose();
        SolsatoCIdLoginViewModel.Dispose();
        SolsatoCIdCreateAccountViewModel.Dispose();

        base.Dispose();
    }
}

/// <summary>
/// A default instance leaves the flag false, so the page opens on sign-up.
/// </summary>
public class SolsatoAuthenticationViewModelParameters
{
    public bool IsLoginViewShouldBeOpened { get; set; }
}
