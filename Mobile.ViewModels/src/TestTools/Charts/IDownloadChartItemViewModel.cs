/*
 * One downloadable chart entry with a display name and a click command. It is disposable.
 */
using Core.Binding.Core;
using System;

namespace Mobile.ViewModels.TestTools.Charts
{
    public interface IDownloadChartItemViewModel : IDisposable
    {
        string Name { get; }
        IMobileCommand ClickCommand { get; }
    }
}
