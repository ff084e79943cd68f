/*
 * Holds one extreme point of an ROI chart: a Roi and a period set from outside, a percent value
 * taken from the Roi, and a short caption for the period that depends on the current culture.
 * Setting either property goes through a mutable field whose change callback refreshes the
 * calculated field that depends on it. The constructor registers the instance as a culture-change
 * listener, and Dispose removes it before disposing the two mutable fields.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Extensions;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// Transient, so each chart gets its own instance; RoiChartViewModel disposes the one it
    /// creates.
    /// </summary>
    [Export(InstanceKind.Transient, "Copy", typeof(IRoiExtremumViewModel))]
    public class RoiExtremumViewModel : ViewModel, IRoiExtremumViewModel, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICalculatedField<string> _formattedPeriodField;
        private readonly IMobileThreadSafeField<Roi> _roiField;
        private readonly IMobileThreadSafeField<StrategyRoiPeriod> _statisticPeriodField;
        private readonly ICalculatedField<decimal> _valueField;


        public RoiExtremumViewModel(ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
            // The mutable fields are created before the calculated fields. Their callbacks are the
            // only places where Value and FormattedPeriod are refreshed.
            _roiField = this.CreateMutable<Roi>(OnRoiChanged);
            _statisticPeriodField = this.CreateMutable<StrategyRoiPeriod>(OnPeriodChanged);
            // The lambda reads Roi through the property, so it follows whatever was last set.
            _valueField = this.CreateCalculatedField(nameof(Value), () => (decimal)Roi.RoiValueInPercent);
            // The caption depends on the current culture, so it is refreshed both on culture
            // change and on period change.
            _formattedPeriodField = this.CreateCalculatedField(nameof(FormattedPeriod), () => Period.ToShortDisplayName());

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }


        #region ICurrentCultureChangedListener Members

        public void OnCurrentCultureChanged()
        {
            // Only the caption depends on culture. The percent value is a plain decimal, so it is
            // left alone here.
            _formattedPeriodField.Refresh();
        }

        #endregion


        #region IRoiExtremumViewModel Members

        public StrategyRoiPeriod Period
        {
            get { return _statisticPeriodField.Get(); }
            set { _statisticPeriodField.Set(value); }
        }

        /// <summary>
        /// Value holds the result of the last refresh, not a fresh read of Roi.
        /// </summary>
        public decimal Value => _valueField.Value;

        public Roi Roi
        {
            get { return _roiField.Get(); }
            set { _roiField.Set(value); }
        }

        public string FormattedPeriod => _formattedPeriodField.Value;

        #endregion


        private void OnPeriodChanged()
        {
            _formattedPeriodField.Refresh();
        }
        private void OnRoiChanged()
        {
            _valueField.Refresh();
        }


        /// <summary>
        /// The listener is removed first, so the culture service stops calling into a disposed
        /// instance.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            _roiField.Dispose();
            _statisticPeriodField.Dispose();
        }
    }
}
