/*
 * Declares a language-picker dialog: a UI-thread collection of language view models with a
 * nullable, settable selected index. Its companion factory builds the plain language list from a
 * cultures repository and the current-culture service.
 */
using System.Collections.Generic;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    public interface ISelectLanguageDialogViewModel : ISimpleDialogViewModel, IAnalyticIdProvider
    {
        int? SelectedLanguageIndex { get; set; }
        IUIThreadCollection<ILanguageViewModel> Languages { get; }
    }

    public interface ISelectLanguageViewModelFactory
    {
        List<ILanguageViewModel> Create(ICulturesRepository culturesRepository,
            ICurrentCultureService currentCultureService);
    }
}
