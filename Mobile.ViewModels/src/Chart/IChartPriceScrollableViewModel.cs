using System;
using System.ComponentModel;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A chart element that can be dragged vertically within a mode
    /// </summary>
    public interface IChartPriceScrollableViewModel : IBoundsViewModel, INotifyPropertyChanged, IDisposable
    {
        IDomainObjectWithId DomainObjectWithId { get; }

        void HandleLongTap();

        void CancelScroll();

        void TouchUp();

        /// <summary>
        /// The argument is a price on the y axis, not a pixel offset.
        /// </summary>
        void Scroll(double yPrice);

        /// <summary>
        /// The tap details are supplied at touch down, before any Scroll.
        /// </summary>
        void TouchDown(PriceScrollableViewModelTap viewModelTap);
    }
}
