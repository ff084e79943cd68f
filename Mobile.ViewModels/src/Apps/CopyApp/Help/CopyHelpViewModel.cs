/*
 * Backs the copy help page: the view shows the page at Url and binds CanGoBack and
 * GoBackViewInteraction for back navigation inside the page, while SendEmailCommand hands off to
 * the send-help-email service. The constructor builds the command and the interaction once, and
 * Dispose releases the command before the base page.
 */
using Core.Binding.Core;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	/// <summary>
	/// Web page with the copy help, and a command that writes to the copy help address.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(CopyHelpViewModel))]
	public class CopyHelpViewModel : PageViewModel<EmptyViewModelParameter>, ICopyHelpViewModel
	{
		/// <summary>
		/// Holds CanGoBack in a thread-safe field created with this view model as owner and false
		/// as its start value.
		/// </summary>
		private readonly IMobileThreadSafeField<bool> _canGoBack;

		public CopyHelpViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IValidationAdapterFactory validationAdapterFactory, IMobileRelayCommandFactory relayCommandFactory,
			ISendCopyHelpEmailService sendCopyHelpEmailService, IFactory<IViewInteraction> viewInteractionFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
			GoBackViewInteraction = viewInteractionFactory.Create();
			// The send runs with PublicCancellationToken.None, so it is not tied to any
			// cancellation token of this page.
			SendEmailCommand = relayCommandFactory.Create(
				() => sendCopyHelpEmailService.SendCopyHelpEmail(PublicCancellationToken.None));
		}

		public override string Title => LocalizedStrings.MobileStrings.HelpCenter;

		public override string AnalyticScreenId => "CopyHelp";

		public string Url => CopyAppConstants.HelpUrl;

		/// <summary>
		/// Always true on this page, so the email command is offered unconditionally.
		/// </summary>
		public bool ShowSendEmail => true;

		public IMobileCommand SendEmailCommand { get; }

		public bool CanGoBack
		{
			get => _canGoBack.Get();
			set => _canGoBack.Set(value, nameof(CanGoBack));
		}

		public IViewInteraction GoBackViewInteraction { get; }

		public override void Dispose()
		{
			SendEmailCommand.Dispose();
			base.Dispose();
		}
	}
}
