/*
 * Collection of ISortOrder repository items that must also be disposed.
 */
using System;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorRepositoryItems : IRepositoryItems<ISortOrder>, IDisposable
    {
    }
}
