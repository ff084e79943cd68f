/*
 * Combines IViewModel with IDisposable; declares no members of its own.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelViewModel : IViewModel, IDisposable
    {
    }
}
