/*
 * Turns the result of the can-start-copy validator into a list of error items and one joined error
 * text for the start copying screen. The list is rebuilt whenever the validator reports an update
 * or the culture changes, since the messages are localized. Each rebuild disposes the previous
 * items first. After each rebuild it raises a change of CanStartCopy, whose validation rule reads
 * ErrorText, so the screen's own validation state follows the validator.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	[Export(InstanceKind.Scoped, "Copy", typeof(IStartCopyingErrorsViewModel))]
	public class StartCopyingErrorsViewModel : ViewModelWithValidation, IStartCopyingErrorsViewModel, Mobile.Domain.Localization.ICurrentCultureChangedListener
	{
		public StartCopyingErrorsViewModel(IStartCopyingErrorsViewModelValidator validator,
			ICanStartCopyValidator canStartCopyValidator,
			IErrorViewModelFactory errorViewModelFactory,
			ICurrentCultureService currentCultureService,
			IValidationAdapterFactory validationAdapterFactory)
			: base(validator, validationAdapterFactory, ValidationMode.Always)
		{
			_canStartCopyValidator = canStartCopyValidator;
			_errorViewModelFactory = errorViewModelFactory;
			_currentCultureService = currentCultureService;
			_errorTextField = MobileThreadSafeFields.CreateMutable<string>(this);

			// The list is filled once here, before it is wrapped for the UI thread and before the
			// Updated subscription, so the initial state exists before any update arrives.
			UpdateErrorViewModelsList();

			ErrorViewModels = _errorViewModels.AsUIThreadCollection();
			_canStartCopyValidator.Updated += UpdateErrorViewModelsList;
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
		}

		public void OnCurrentCultureChanged() => UpdateErrorViewModelsList();

		public UIThreadCollection<IWarningViewModel> ErrorViewModels { get; }
		public bool CanStartCopy => _canStartCopyValidator.CanStartCopy;

		public string ErrorText
		{
			get => _errorTextField.Get();
			private set => _errorTextField.Set(value, nameof(ErrorText));
		}

		private void UpdateErrorViewModelsList()
		{
			DisposeAndClearViewModels();

			if (!_canStartCopyValidator.CanStartCopy)
			{
				// Only rules whose Result is Error are shown. If every violated rule has another
				// result, CanStartCopy is false yet ErrorText is empty and the list stays empty.
				var rulesToShowErrors = _canStartCopyValidator.ViolatedRules.Where(r => r.Result == RuleResult.Error).ToArray();

				var errors = rulesToShowErrors.Select(r => _errorViewModelFactory.GetMessage(r.RuleKind)).ToArray();
				// Messages are joined in rule order: two violated rules with messages A and B give
				// "A, B".
				ErrorText = string.Join(", ", errors);
				_errorViewModels.AddRange(rulesToShowErrors.Select(r => _errorViewModelFactory.CreateErrorViewModel(r.RuleKind)));
			}
			else
			{
				ErrorText = string.Empty;
			}

			// ErrorText is set before this notification, so the rule keyed to CanStartCopy sees
			// the new text.
			RaisePropertyChanged(nameof(CanStartCopy));
		}

		private void DisposeAndClearViewModels()
		{
			_errorViewModels.DisposeAllDisposable();
			_errorViewModels.Clear();
		}

		public override void Dispose()
		{
			// Unsubscribing first stops an update from rebuilding items while they are being
			// disposed.
			_canStartCopyValidator.Updated -= UpdateErrorViewModelsList;
			DisposeAndClearViewModels();
			ErrorViewModels.Dispose();
			_errorTextField.Dispose();
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

			base.Dispose();
		}

		private readonly ICanStartCopyValidator _canStartCopyValidator;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IMobileThreadSafeField<string> _errorTextField;
		private readonly IErrorViewModelFactory _errorViewModelFactory;
		private readonly ObservableCollection<IWarningViewModel> _errorViewModels = new ObservableCollection<IWarningViewModel>();
	}
}
