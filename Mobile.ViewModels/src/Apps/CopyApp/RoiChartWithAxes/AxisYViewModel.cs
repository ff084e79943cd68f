/*
 * Holds the Y axis value range in a thread-safe field, plus the text used to format axis labels.
 * The format text is first set from the constructor argument. Dispose releases only the range
 * field.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Instrumentation.Threading;
using System;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    [Export(InstanceKind.Transient, typeof(IAxisYViewModel))]
    public class AxisYViewModel : ViewModel, IAxisYViewModel, IDisposable
    {
        private readonly IMobileThreadSafeField<MinMax> _minMaxField;
        private string _formatText;


        public AxisYViewModel(string formatText)
        {
            _minMaxField = this.CreateMutable<MinMax>();
            _formatText = formatText;
        }


        #region IAxisYViewModel Members

        public MinMax MinMax
        {
            get { return _minMaxField.Get(); }
            set { _minMaxField.Set(value); }
        }
        /// <summary>
        /// Only changes made after construction go through SetProperty; the constructor assigns the
        /// field directly.
        /// </summary>
        public string FormatText
        {
            get { return _formatText; }
            set { SetProperty(ref _formatText, value); }
        }

        #endregion


        public void Dispose()
        {
            _minMaxField.Dispose();
        }
    }
}
