/*
 * A panel value view model for an indicator that needs disposing.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorValueUIThreadViewModel : IPanelValueViewModel, IDisposable
    {
    }
}
