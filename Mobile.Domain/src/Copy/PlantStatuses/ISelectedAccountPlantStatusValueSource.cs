/*
 * Disposable value source of a nullable plant status for the selected account.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.PlantStatuses
{
    public interface ISelectedAccountPlantStatusValueSource : IValueSource<PlantStatus?>, IDisposable
    {
    }
}
