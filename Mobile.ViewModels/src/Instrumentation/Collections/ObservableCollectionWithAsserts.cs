using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>An observable collection of a chart view model, changed on the chart's thread.</summary>
    public class ObservableCollectionWithAsserts<T> : ObservableCollection<T>
    {
    }
}
