/*
 * Picks the startup culture name and stores it in ICurrentCultureService, unless a value was
 * already set. Sources are tried in order: the culture saved in the language switcher memento
 * file, then the test language on local builds when it is a supported culture, then the default
 * culture provider. The first source that yields a name wins and the method returns, so later
 * sources are not consulted.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Mapper;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Infrastructure.Persistence.PersistenceService;
using Mobile.Infrastructure.PersistingMechanism.GUISettings;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.SingleInstance, typeof(ICurrentCultureServiceInitializer))]
    public class CurrentCultureServiceInitializer : ICurrentCultureServiceInitializer
    {
        private const string LanguageSwitcherMementoIdentity = "LanguageSwitcherMemento";
        private const string CurrentCultureKey = "LocalizationCulture";
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICulturesRepository _culturesRepository;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Held as Lazy so the default culture provider is created only when the last fallback is
        /// reached.
        /// </summary>
        private readonly Lazy<IDefaultCultureProvider> _defaultCultureProvider;

        private readonly IMementoFileStorage _mementoFileStorage;
        private readonly ITestLanguageProvider _testLanguageProvider;

        public CurrentCultureServiceInitializer(
            ICulturesRepository culturesRepository,
            IBuildConfiguration buildConfiguration,
            ITestLanguageProvider testLanguageProvider, 
            Lazy<IDefaultCultureProvider> defaultCultureProviderFactory, 
            ICurrentCultureService currentCultureService,
            IMementoFileStorage mementoFileStorage)
        {
            _culturesRepository = culturesRepository;
            _buildConfiguration = buildConfiguration;
            _testLanguageProvider = testLanguageProvider;
            _defaultCultureProvider = defaultCultureProviderFactory;
            _currentCultureService = currentCultureService;
            _mementoFileStorage = mementoFileStorage;
        }

        public void Initialize()
        {
            // A culture already set wins, so nothing below overrides it.
            if (_currentCultureService.WasValueSet) return;

            var loadedMemento = _mementoFileStorage.TryLoad(LanguageSwitcherMementoIdentity);
            if (loadedMemento != null)
            {
                // A stored value that is not a string gives null here, and the method falls
                // through to the later sources.
                var currentCultureString = loadedMemento[CurrentCultureKey] as string;
                if (currentCultureString != null)
                {
                    _currentCultureService.ChangeCurrentCultureNameWithoutApplying(currentCultureString);
                    return;
                }
            }

            var testCultureName = _testLanguageProvider.TestLanguage.CultureName;
            // Both conditions are needed: a non-local build skips the test language, and an
            // unsupported test culture falls through to the default provider.
            if (_buildConfiguration.IsLocalBuild && _culturesRepository.SupportedCultures.Contains(testCultureName))
            {
                _currentCultureService.ChangeCurrentCultureNameWithoutApplying(testCultureName);
                return;
            }

            // Last resort: the provider's answer, which itself falls back to the repository's
            // default culture.
            _currentCultureService.ChangeCurrentCultureNameWithoutApplying(_defaultCultureProvider.Value.GetDefaultCulture());
        }
    }
}
