/*
 * Bindable chart tutorial: a collection of slide tabs, the selected slide, and next, previous and
 * skip commands. Next and skip each share a command with done, and the button text and visibility
 * flags let the view relabel or hide buttons.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Интерфейс ВМ обучения по графику
    /// </summary>
    public interface IChartTutorialViewModel : INotifyPropertyChanged, IDisposable
    {
        IUIThreadCollection<ITabViewModel> Items { get; }
        
        /// <summary>
        /// The setter is flagged as used implicitly, so having no callers in code does not mean it
        /// is unused.
        /// </summary>
        ITabViewModel SelectedChartTutorialSlideViewModel { get; [UsedImplicitly] set; }

        IMobileCommand NextOrDoneCommand { get; }
        
        IMobileCommand PreviousCommand { get; }

        IMobileCommand SkipOrDoneCommand { get; }

        bool IsSkipOrDoneButtonVisible { get; }
        bool IsPreviousButtonVisible { get; }
        string NextOrDoneButtonText { get; }
    }
}
