/*
 * A disposable observable collection of Ichimoku cloud view models.
 */
using System;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface ICloudsOfIchimokusViewModel : IDisposable
    {
        ObservableCollectionWithAsserts<IIchimokuCloudsViewModel> Collection { get; }
    }
}
