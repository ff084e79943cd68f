/*
 * Base contract for one sheet entry: the IParameterViewModel items it contains, a tap command, a
 * group-start flag, a settable selection flag, and a Tapped event that passes the entry itself.
 */
using System;
using Core.Binding.Core;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetParameterViewModelBase : IViewModel
    {
        IEnumerable<IParameterViewModel> ContainedParameters { get; }
        
        IMobileCommand TapCommand { get; }
        
        bool IsGroupStarter { get; }

        bool IsSelected { get; set; }

        event Action<IDrawingParametersSheetParameterViewModelBase> Tapped;
    }

    /// <summary>
    /// Adds an icon and IDisposable to the base, so entries of this type need disposing while
    /// base-only entries such as text parameters do not.
    /// </summary>
    public interface IDrawingParametersSheetParameterViewModel : IDrawingParametersSheetParameterViewModelBase, System.IDisposable
    {
        SheetDrawingParameterIcon Icon { get; }
    }
}
