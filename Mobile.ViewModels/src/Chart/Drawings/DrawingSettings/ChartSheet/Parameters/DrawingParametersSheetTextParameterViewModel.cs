/*
 * Keeps only a title and passes the default icon value to the base row. Taps, lazy editors and
 * disposal therefore all work exactly as in the base row.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// A sheet row labelled by a title instead of an icon.
    /// </summary>
    public sealed class DrawingParametersSheetTextParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetTextParameterViewModel
    {
        public DrawingParametersSheetTextParameterViewModel(string title, IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                            Func<IEnumerable<IParameterViewModel>> createParameters, bool isGroupStarter)
            : base(mobileRelayCommandFactory, createParameters, default, isGroupStarter)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
