/*
 * Supplies the fixed title and analytics screen id for the warning page about hidden Apple email
 * addresses.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.AppleHiddenEmailPage
{
	[Export(InstanceKind.PerDependency, typeof(IAppleHiddenEmailPageViewModel), typeof(AppleHiddenEmailPageViewModel))]
	public sealed class AppleHiddenEmailPageViewModel : ViewModel, IAppleHiddenEmailPageViewModel
	{
		public string Title => MobileStrings.Warning;

		public string AnalyticScreenId => "AppleHiddenEmailWarning";
	}
}
