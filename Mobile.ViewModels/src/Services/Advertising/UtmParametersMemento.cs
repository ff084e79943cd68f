/*
 * Holds the UTM tracking parameters and an ad click id as a storable root memento. The class map
 * registers each property under its own name, with a getter and setter pair.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

// ReSharper disable once CheckNamespace
namespace Mobile.ViewModels.Services.Advertising
{
    public class UtmParametersMemento : IRootMemento, IStorableMemento
    {
        public string UtmSource { get; set; }
        public string UtmMedium { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmTerm { get; set; }

        // Ad click ID
        public string UtmGclid { get; set; }
    }

    public class UtmParametersMementoMap : ClassMap<UtmParametersMemento>
    {
        public UtmParametersMementoMap()
        {
            // Each key comes from nameof, so renaming a property also renames the key it is stored
            // and loaded under.
            Map(nameof(UtmParametersMemento.UtmSource), t => t.UtmSource, (t, value) => t.UtmSource = value);
            Map(nameof(UtmParametersMemento.UtmMedium), t => t.UtmMedium, (t, value) => t.UtmMedium = value);
            Map(nameof(UtmParametersMemento.UtmCampaign), t => t.UtmCampaign, (t, value) => t.UtmCampaign = value);
            Map(nameof(UtmParametersMemento.UtmTerm), t => t.UtmTerm, (t, value) => t.UtmTerm = value);
            Map(nameof(UtmParametersMemento.UtmGclid), t => t.UtmGclid, (t, value) => t.UtmGclid = value);
        }
    }
}
