/*
 * Computes the screen orientation for the Android activity from the type of the top navigatable
 * view model, with dialogs excluded. The orientation is a calculated field that is refreshed
 * whenever that type changes. A fixed set of view models locks the screen to sensor portrait; any
 * other type, or none, leaves the orientation unspecified.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Droid.ViewModels.Main.ScreenOrientation
{
	public sealed class ScreenOrientationViewModel : ViewModel, IScreenOrientationViewModel
	{
	    private readonly ICalculatedField<Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation> _screenOrientationField;
	    private readonly ITopViewModelService _topViewModelService;
	    /// <summary>
	    /// Matched by exact type through the hash set, so a subclass of a listed view model is not
	    /// locked to portrait.
	    /// </summary>
	    private readonly HashSet<Type> _viewModelsWithDisabledRotation = new HashSet<Type>
	    {
	        typeof(SolsatoAuthenticationViewModel),
	        typeof(OAuthWebViewSignInViewModel),
	        typeof(FundsManagementViewModel),
	        typeof(BrowserViewModel),
	        typeof(OAuthBrowserViewModel),
	        typeof(InviteAppViewModel),
	        typeof(AutomateAppViewModel)
	    };

	    public ScreenOrientationViewModel(ITopViewModelService topViewModelService)
	    {
	        _topViewModelService = topViewModelService;
	        // Tied to the ScreenOrientation property name, with CalculateScreenOrientation
	        // supplying the value each time the field is refreshed.
	        _screenOrientationField = CalculatedFields.CreateCalculatedField(this, nameof(ScreenOrientation), CalculateScreenOrientation);

	        _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged += UpdateScreenOrientation;
	    }
	    
	    public Mobile.Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation ScreenOrientation => _screenOrientationField.Value;

	    private void UpdateScreenOrientation() => _screenOrientationField.Refresh();

	    private Mobile.Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation CalculateScreenOrientation()
	    {
	        // A null type, when no navigatable view model is on top, counts as rotation allowed.
	        var rotationDisabled = _topViewModelService.TypeOfNavigatableViewModelExceptDialogs != null &&
	                               _viewModelsWithDisabledRotation.Contains(_topViewModelService.TypeOfNavigatableViewModelExceptDialogs);

	        // Example: with OAuthBrowserViewModel on top the result is SensorPortrait, and with a
	        // type outside the set it is Unspecified.
	        return rotationDisabled ? ViewModels.Main.ScreenOrientation.ScreenOrientation.SensorPortrait : ViewModels.Main.ScreenOrientation.ScreenOrientation.Unspecified;
	    }
	    
	    /// <summary>
	    /// Only the type-changed subscription is removed, so the field is not refreshed again after
	    /// this.
	    /// </summary>
	    public void Dispose() => _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged -= UpdateScreenOrientation;
	}
}
