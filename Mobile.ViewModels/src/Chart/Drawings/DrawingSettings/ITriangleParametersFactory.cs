/*
 * Maps an IMainThreadTriangle to a sequence of INamedParameterViewModel, the settings parameter
 * type rather than the chart sheet entry type.
 */
using System.Collections.Generic;
using Mobile.Domain.Drawings.Triangle;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface ITriangleParametersFactory
    {
        IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadTriangle mainThreadTriangle);
    }
}
