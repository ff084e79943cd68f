/*
 * Maps an IVerticalLine, not a main-thread type, to a sequence of INamedParameterViewModel for
 * drawing settings.
 */
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Settings.Parameters;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IVerticalLineParametersFactory
    {
        IEnumerable<INamedParameterViewModel> CreateParameters(IVerticalLine drawing);
    }
}
