/*
 * Turns the blotter error daemon's error code into a localized message. The message is a
 * calculated field, recomputed when the code invalidates or the current culture changes, and it is
 * null while there is no code. The code source itself is exposed unchanged, so BlotterAppViewModel
 * watches the same source.
 */
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter
{
	[Export(InstanceKind.OwnedByContainer, typeof(IBlotterErrorViewModel))]
	public class BlotterErrorViewModel : ViewModel, IBlotterErrorViewModel, ICurrentCultureChangedListener
	{
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ICalculatedField<string> _errorMessageField;

		public BlotterErrorViewModel(IBlotterErrorDaemon blotterErrorDaemon, ICurrentCultureService currentCultureService)
		{
			_currentCultureService = currentCultureService;
			ErrorCodeValueSource = blotterErrorDaemon.ErrorCodeValueSource;
			ErrorCodeValueSource.Invalidated += OnErrorCodeInvalidated;
			_errorMessageField = CalculatedFields.CreateCalculatedField(
				this,
				nameof(ErrorMessage),
				GetErrorMessage);
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this);
		}

		/// <summary>
		/// Same instance as the daemon's source; other view models subscribe to it directly.
		/// </summary>
		public Domain.ValueSources.IValueSource<int?> ErrorCodeValueSource { get; }
		public string ErrorMessage => _errorMessageField.Value;

		public void OnCurrentCultureChanged()
		{
			_errorMessageField.Refresh();
		}

		private void OnErrorCodeInvalidated()
		{
			_errorMessageField.Refresh();
		}

		private string GetErrorMessage()
		{
			// No code means no message, which the blotter page logs as "null".
			if (!ErrorCodeValueSource.Value.HasValue)
			{
				return null;
			}
			// The error code fills the first placeholder of the localized template.
			return string.Format(
				MobileStrings.BlotterIsTemporarilyUnavailableErrorCode_0,
				ErrorCodeValueSource.Value);
		}

		/// <summary>
		/// Removes both registrations made in the constructor.
		/// </summary>
		public void Dispose()
		{
			ErrorCodeValueSource.Invalidated -= OnErrorCodeInvalidated;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
		}
	}
}
