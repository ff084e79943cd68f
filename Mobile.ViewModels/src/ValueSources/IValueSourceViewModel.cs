using System.ComponentModel;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// A bindable value that raises PropertyChanged for Value when it changes.
    /// </summary>
    public interface IValueSourceViewModel<out T> : INotifyPropertyChanged, System.IDisposable
    {
        T Value { get; }
    }
}
