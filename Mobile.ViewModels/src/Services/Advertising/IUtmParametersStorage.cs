/*
 * Stores five UTM values behind read-only getters that change only through SetParameters or
 * ClearParameters, and raises ParametersChanged.
 */
using System;

namespace Mobile.ViewModels.Services.Advertising
{
    public interface IUtmParametersStorage
    {
        string UtmSource { get; }

        string UtmMedium { get; }

        string UtmCampaign { get; }

        string UtmTerm { get; }

        string UtmGclid { get; }

        event Action ParametersChanged;

        /// <summary>
        /// Takes all five values in one call instead of one property at a time.
        /// </summary>
        void SetParameters(string utmSource,
                           string utmMedium,
                           string utmCampaign,
                           string utmTerm,
                           string utmGclid);

        void ClearParameters();
    }
}
