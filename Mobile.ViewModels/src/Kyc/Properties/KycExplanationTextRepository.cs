/*
 * Returns the KYC explanation text for the device's current culture, falling back to the default
 * explanation from settings. It waits for the settings provider to be ready, reads the culture
 * name from the culture service, and uses its first hyphen-separated part, lowercased, as the
 * lookup key into the localized explanations.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.ProfileManagement;

namespace Mobile.ViewModels.Kyc.Properties
{
    [Export (InstanceKind.Transient, typeof(IKycExplanationTextRepository))]
    public class KycExplanationTextRepository : IKycExplanationTextRepository
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IKycSettingsProvider   _provider;

        public KycExplanationTextRepository (IKycSettingsProvider provider, ICurrentCultureService currentCultureService)
        {
            ThreadAssert.IsMain();

            _provider              = provider;
            _currentCultureService = currentCultureService;
        }

        public async Task<string> GetExplanationStringByCountryAsync (CancellationToken cancellationToken)
        {
            // Settings are read only after this await, so the section is never accessed before the
            // provider reports ready.
            await _provider.ReadyAsync(cancellationToken);

            var localizedExplanationSettings = _provider.Settings.KycLocalizedExplanationSettingsSection;

            var currentCultureName = _currentCultureService.GetCurrentCultureName();

            if (currentCultureName == null)
                return localizedExplanationSettings.DefaultExplanation;

            // For example, "de-AT" splits into ["de", "AT"], while a bare "fr" splits into a
            // single part and gets the default.
            var currentCultureNameSplit = currentCultureName.Split('-');

            if (currentCultureNameSplit.Length < 2)
                return localizedExplanationSettings.DefaultExplanation;

            // The key is the first segment, lowercased, so "DE-at" looks up "de"; a culture whose
            // key is absent from the dictionary also gets the default.
            var countryCode = currentCultureNameSplit[0].ToLower();

            return localizedExplanationSettings.LocalizedExplanations.TryGetValue(countryCode, out var explanation)
                       ? explanation
                       : localizedExplanationSettings.DefaultExplanation;
        }
    }
}
