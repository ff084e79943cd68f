/*
 * Lists the available cultures as language items and applies a culture as soon as a selection
 * index is set. The constructor builds the language view models from the cultures repository and
 * the current culture service. It wraps them in a UI-thread collection exposed as Languages, and
 * it seeds SelectedLanguageIndex with the position of the item that reports IsSelected. Changing
 * the index runs SetSelectedLanguageAndClose, which closes the dialog and applies the chosen
 * culture. Submit and cancel add no behaviour of their own.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    [Export(typeof(ISelectLanguageDialogViewModel), InstanceKind.Transient)]
    public class SelectLanguageDialogViewModel : SimpleDialogViewModelBase, ISelectLanguageDialogViewModel
    {
        private readonly IUIThreadCollection<ILanguageViewModel> _uiThreadCollection;
        private readonly IMobileThreadSafeField<int?> _selectedLanguageIndex;
        private readonly System.Collections.Generic.IEnumerable<ILanguageViewModel> _languageViewModels;

        public SelectLanguageDialogViewModel(
            ICurrentCultureService currentCultureService,
            IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService,
            ICulturesRepository culturesRepository,
            ISelectLanguageViewModelFactory languageViewModelCollectionFactory,
            IUIThreadCollectionFactory uiThreadCollectionFactory)
            : base(mobileRelayCommandFactory, navigationService)
        {
            // The constructor must run on the main thread because it builds the UI-thread
            // collection and the bound field.
            ThreadAssert.IsMain();
            _languageViewModels = languageViewModelCollectionFactory.Create(culturesRepository, currentCultureService);
            _uiThreadCollection = uiThreadCollectionFactory.Create(_languageViewModels);
            Languages = _uiThreadCollection;
            // The change callback captures currentCultureService, so the service is not stored in
            // a field.
            _selectedLanguageIndex = MobileThreadSafeFields.CreateMutable<int?>(this,
                _languageViewModels.IndexOf(x => x.IsSelected),
                selectedIndex => SetSelectedLanguageAndClose(currentCultureService, selectedIndex));
        }

        public override string Title => MobileStrings.SelectYourLanguage;

        public int? SelectedLanguageIndex
        {
            get => _selectedLanguageIndex.Get();
            set => _selectedLanguageIndex.Set(value);
        }

        public IUIThreadCollection<ILanguageViewModel> Languages { get; }
        public override string AnalyticScreenId => "SelectLanguageDialog";

        private void SetSelectedLanguageAndClose(ICurrentCultureService currentCultureService, int? selectedIndex)
        {
            // An index that is null or outside the list is ignored and the dialog stays open. With
            // three languages, -1 or 3 returns here, and 0 to 2 go on.
            if (selectedIndex == null || selectedIndex < 0 || selectedIndex >= _uiThreadCollection.Count())
                return;
            // The dialog closes first; after that the culture named by the chosen view model is
            // applied.
            Close();
            // The index is checked against the UI collection but read from _languageViewModels;
            // both come from the same sequence, so the positions match.
            var selectedLanguageVm = _languageViewModels.ElementAt(selectedIndex.Value);
            currentCultureService.ApplyCulture(selectedLanguageVm.CultureName);
        }

        protected override void OnCancel()
        {
        }

        protected override Task OnSubmit()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The field and collection are released before the base, so the callback can no longer
        /// fire once base disposal starts.
        /// </summary>
        public override void Dispose()
        {
            _selectedLanguageIndex.Dispose();
            _uiThreadCollection.Dispose();
            base.Dispose();
        }
    }
}
