/*
 * Persisted layout choice for the strategy providers list, with a ClassMap that maps its single
 * UseCard property by name for storage.
 */
using Core.Container.Attributes;
using Mobile.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    public class StrategyProvidersViewModeMemento : IRootMemento
    {
        /// <summary>
        /// The default is true, so a fresh memento starts with UseCard on.
        /// </summary>
        public bool UseCard { get; set; } = true;
    }

    public class StrategyProvidersViewModeMementoMap : ClassMap<StrategyProvidersViewModeMemento>
    {
        public StrategyProvidersViewModeMementoMap()
        {
            Map(nameof(StrategyProvidersViewModeMemento.UseCard),
                memento => memento.UseCard,
                (memento, value) => memento.UseCard = value);
        }
    }
}
