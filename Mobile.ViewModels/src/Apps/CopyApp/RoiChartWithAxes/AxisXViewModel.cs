/*
 * Holds the X axis date range in a thread-safe mutable field created through the view model.
 * Dispose releases that field.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Instrumentation.Threading;
using System;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    [Export(InstanceKind.Transient, typeof(IAxisXViewModel))]
    public class AxisXViewModel : ViewModel, IAxisXViewModel, IDisposable
    {
        private readonly IMobileThreadSafeField<MinMax<DateTime>> _minMaxField;


        public AxisXViewModel()
        {
            _minMaxField = this.CreateMutable<MinMax<DateTime>>();
        }


        #region IAxisXViewModel Members

        /// <summary>
        /// Reads and writes go through the thread-safe field, not a plain backing variable.
        /// </summary>
        public MinMax<DateTime> MinMax
        {
            get { return _minMaxField.Get(); }
            set { _minMaxField.Set(value); }
        }

        #endregion


        public void Dispose()
        {
            _minMaxField.Dispose();
        }
    }
}
