using Mobile.Domain.Persistence;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence
{
    /// <summary>
    /// Stores ChartSettingsServiceMemento separately for each pellaro.
    /// </summary>
    public class ChartSettingsServicePerPellaroMemento : PerPellaroMementoBase<ChartSettingsServiceMemento>
    {
    }
}
