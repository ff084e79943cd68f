/*
 * Maps the campaign attribution keys from two sources onto one shared set of analytic property
 * names. Both sources then report as campaignSource, campaignMedium, campaignName, campaignTerm
 * and campaignGclid.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic
{
    public static class CustomProperties
    {
        public const string FirebaseUtmSource = "FirebaseUtmSource";
        public const string FirebaseUtmMedium = "FirebaseUtmMedium";
        public const string FirebaseUtmCampaign = "FirebaseUtmCampaign";
        public const string FirebaseUtmTerm = "FirebaseUtmTerm";
        public const string FirebaseUtmGclid = "FirebaseUtmGclid";
        public const string AttributionSystemsCampaignSource = "AttributionSystemsCampaignSource";
        public const string AttributionSystemsCampaignMedium = "AttributionSystemsCampaignMedium";
        public const string AttributionSystemsCampaignName = "AttributionSystemsCampaignName";
        public const string AttributionSystemsCampaignTerm = "AttributionSystemsCampaignTerm";
        public const string AttributionSystemsCampaignGclid = "AttributionSystemsCampaignGclid";

        /// <summary>
        /// The Firebase key and the attribution-system key for the same field map to one target
        /// name. If both appear together, their converted names are equal.
        /// </summary>
        private static readonly Dictionary<string, string> _customPropertiesMap = new Dictionary<string, string>
        {
            { FirebaseUtmSource, "campaignSource" },
            { FirebaseUtmMedium, "campaignMedium" },
            { FirebaseUtmCampaign, "campaignName" },
            { FirebaseUtmTerm, "campaignTerm" },
            { FirebaseUtmGclid, "campaignGclid" },
            { AttributionSystemsCampaignSource, "campaignSource" },
            { AttributionSystemsCampaignMedium, "campaignMedium" },
            { AttributionSystemsCampaignName, "campaignName" },
            { AttributionSystemsCampaignTerm, "campaignTerm" },
            { AttributionSystemsCampaignGclid, "campaignGclid" }
        };

        /// <summary>
        /// Unknown names pass through unchanged: FirebaseUtmTerm becomes campaignTerm, while
        /// "screen" stays "screen". A null argument makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public static string ToAnalyticProperty(string property)
        {
            return _customPropertiesMap.TryGetValue(property, out var convertedProperty) ? convertedProperty : property;
        }
    }
}
