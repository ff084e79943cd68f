/*
 * Supplies the mapping for ChartSettingsServicePerPellaroMemento by reusing the generic
 * PerPellaroMementoBaseMap with no members of its own.
 */
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence
{
    public class ChartSettingsServicePerPellaroMementoMap : PerPellaroMementoBaseMap<ChartSettingsServicePerPellaroMemento, ChartSettingsServiceMemento>
    {
    }
}
