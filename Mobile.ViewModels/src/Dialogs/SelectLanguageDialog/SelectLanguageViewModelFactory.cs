/*
 * Builds one language view model per supported culture and returns them as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    [Export(typeof(ISelectLanguageViewModelFactory), InstanceKind.PerDependency)]
    public class SelectLanguageViewModelFactory : ISelectLanguageViewModelFactory
    {
        public List<ILanguageViewModel> Create(ICulturesRepository culturesRepository, ICurrentCultureService currentCultureService)
        {
            // Each culture is compared with the current culture name, read again for each item,
            // and the comparison result is passed to the LanguageViewModel constructor.
            return culturesRepository.SupportedCultures
                .Select(language => new LanguageViewModel(language, currentCultureService.GetCurrentCultureName() == language))
                .Cast<ILanguageViewModel>()
                .ToList();
        }
    }
}
