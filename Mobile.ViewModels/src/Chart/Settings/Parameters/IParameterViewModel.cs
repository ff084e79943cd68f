/*
 * View model for a single parameter, which must be disposed.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public interface IParameterViewModel : IViewModel, IDisposable
    {
    }
}
