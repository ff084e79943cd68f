/*
 * Expandable group of parameter view models for one drawing, exposing its title, id and lock
 * state, and commands to remove it, toggle the lock and toggle expansion; it is disposable.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings {
    public interface IDrawingViewModel : IExpandableGroup<IParameterViewModel>, System.IDisposable {
        string Title { get; }

        string Id { get; }

        IMobileCommand RemoveCommand { get; }

        IMobileCommand ToggleLockCommand { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }

        bool IsLocked { get; }
    }
}
