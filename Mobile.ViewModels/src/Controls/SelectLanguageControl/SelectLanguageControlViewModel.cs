/*
 * View model that shows the current culture name and the native name of its parent language, with
 * a command that pushes the language selection dialog. Both values are calculated fields,
 * refreshed together when the culture service reports a culture change. Dispose removes the
 * listener and disposes the command.
 */
using System;
using System.Globalization;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
[Export(InstanceKind.SingleInstancePerLifecycleScope, typeof(ISelectLanguageControlViewModel))]
public class SelectLanguageControlViewModel : ViewModel, ISelectLanguageControlViewModel, ICurrentCultureChangedListener
{
	public SelectLanguageControlViewModel(ICurrentCultureService currentCultureService, INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
	{
		_currentCultureService = currentCultureService;
		_navigationService = navigationService;

		ShowSelectLanguageDialogCommand = navigationCommandFactory.Create(ShowSelectLanguageDialog);

		_selectedCultureNameField = CalculatedFields.CreateCalculatedField(this, nameof(SelectedCultureName), () => _currentCultureService.GetCurrentCultureName());
		// The language shown is that of the parent culture, passed through Capitalize. For
		// example, "de-DE" has parent "de", whose NativeName is "Deutsch". Constructing
		// CultureInfo throws for a name that .NET does not recognise.
		_selectedLanguageField = CalculatedFields.CreateCalculatedField(this, nameof(SelectedLanguage), () => new CultureInfo(_currentCultureService.GetCurrentCultureName()).Parent.NativeName.Capitalize());

		// Registered last, after both calculated fields exist, so a callback can refresh them.
		_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
	}

	#region ICurrentCultureChangedListener Members

	void ICurrentCultureChangedListener.OnCurrentCultureChanged()
	{
		// Both fields are refreshed, since the language name is derived from the same culture
		// name.
		_selectedCultureNameField.Refresh();
		_selectedLanguageField.Refresh();
	}

	#endregion

	#region ISelectLanguageControlViewModel Members

	public string SelectedLanguage
	{
		get
		{
			return _selectedLanguageField.Value;
		}
	}

	public string SelectedCultureName
	{
		get
		{
			return _selectedCultureNameField.Value;
		}
	}

	#endregion

	public IMobileCommand ShowSelectLanguageDialogCommand { get; }

	private void ShowSelectLanguageDialog()
	{
		_navigationService.Push(typeof(ISelectLanguageDialogViewModel), null);
	}

	#region IDisposable Members

	public void Dispose()
	{
		_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
		ShowSelectLanguageDialogCommand.Dispose();
	}

	#endregion

	private readonly ICurrentCultureService _currentCultureService;
	private readonly INavigationService _navigationService;
	private readonly ICalculatedField<string> _selectedCultureNameField;
	private readonly ICalculatedField<string> _selectedLanguageField;
}
}
