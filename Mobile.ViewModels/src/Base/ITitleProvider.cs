/*
 * Exposes a title with property-change notification for bound views.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    public interface ITitleProvider : INotifyPropertyChanged
    {
        string Title { get; }
    }
}
