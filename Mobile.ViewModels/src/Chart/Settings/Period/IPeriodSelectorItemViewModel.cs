/*
 * One period in the selector. It has its text, the period, whether it is selected or a favourite,
 * and commands to apply it and to toggle its favourite state. It must be disposed.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorItemViewModel : IDisposable
    {
        string Text { get; }
        
        bool IsSelected { get; }
        
        bool IsFavorite { get; }
        
        ChartFramePeriod ChartFramePeriod { get; }
        
        IMobileCommand ApplyCommand { get; }
        
        IMobileCommand ToggleIsFavoriteCommand { get; }
    }
}
