/*
 * Contract for a chart option that can be toggled: settable selected and disabled flags, plus a
 * click command.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartBooleanOptionViewModel : IChartOptionViewModel, IViewModel, IDisposable
    {
        /// <summary>
        /// The annotation stops JetBrains code analysis from reporting this member as unused.
        /// </summary>
        [UsedImplicitly] 
        bool IsSelected { get; set; }
        bool IsDisabled { get; set; }
        IMobileCommand ClickCommand { get; }
    }
}
