/*
 * Page that shows HTML text and a title passed in its init parameters rather than loaded from a
 * URL. Initialization copies both after the base cancellation check and then raises one
 * all-properties change. CanGoBack is a thread-safe field, and each instance creates its own
 * go-back interaction for the view.
 */
using System.Threading.Tasks;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Browser.HtmlViewer
{
	/// <summary>
	/// Browser should have the ability to display custom HTML content (custom - so HTML should be given to us). 
	/// HTML should be shown from memory, not from URL.
	/// Back button behavior - should be same as for opening URLs.
	/// </summary>
	[Export(InstanceKind.NonShared, typeof(HtmlViewerViewModel))]
	public class HtmlViewerViewModel : PageViewModel<HtmlViewerViewModelParameters>, IWebViewContainer
	{
		public HtmlViewerViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IValidationAdapterFactory validationAdapterFactory,
			IFactory<IViewInteraction> viewInteractionFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			GoBackViewInteraction = viewInteractionFactory.Create();
			_canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
		}

		public string Html { get; private set; }

		public override string AnalyticScreenId => "Browser";

		/// <summary>
		/// A null title from the parameters is shown as an empty string.
		/// </summary>
		public override string Title => _title ?? string.Empty;

		public bool CanGoBack
		{
			get => _canGoBack.Get();
			set => _canGoBack.Set(value, nameof(CanGoBack));
		}

		public IViewInteraction GoBackViewInteraction { get; }

		protected override async Task InitializeAsync(HtmlViewerViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			// If cancellation arrives after the base step, Html and the title stay unset.
			if (cancellationToken.IsCanceled)
			{
				return;
			}

			_title = parameters.Title;
			Html = parameters.Html;

			// Html's private setter raises nothing, so this single notification is what makes
			// bindings reread Html and Title.
			RaiseAllPropertiesChanged();
		}

		public override void Dispose()
		{
			// The field is disposed before the base page disposal, which cancels any running
			// initialization.
			_canGoBack.Dispose();
			base.Dispose();
		}

		private string _title;

		private readonly IMobileThreadSafeField<bool> _canGoBack;
	}
}
