/*
 * Declares the funds management screen as a full-screen tabbed fragment over
 * FundsManagementViewModel; it adds no members, so its layout, tabs and bindings come entirely
 * from the base class.
 */
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Core.Binding.BindingContext;
using Google.Android.Material.TabLayout;
using Mobile.Domain.CId.Configurations;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
	public class FundsManagementAppView : BaseFullScreenTabbedFragment<FundsManagementViewModel>
	{
	}
}
