/*
 * Prepares chart settings: it fills a settings memento and builds general settings synchronously,
 * and it builds chart options or fills a ChartJson's missing sections asynchronously with
 * cancellation.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.ViewModels.Persistence.Mementoes;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Persistence
{
    public interface IChartSettingsInitializer
    {
        void InitializeMemento(ChartSettingsServiceMemento memento);
        GeneralSettingsJson CreateAndInitGeneralSettingsJson();
        Task<ChartOptionsJson> CreateAndInitChartOptionsJson(IPublicCancellationToken publicCancellationToken);
        Task InitializeMissingJsonSections(ChartJson chartJson, IPublicCancellationToken publicCancellationToken);
    }
}
