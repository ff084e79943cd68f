/*
 * Builds the editable style controls for one indicator line: a colour control, a dash control and
 * a width control. Each control starts from the line's current style value. When the user changes
 * it, the control forwards the new value to the main-thread indicator service, keyed by the
 * indicator instance id and the line's metadata type, so the chart updates only that line.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Validation;
using MobileLocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    [Export(InstanceKind.PerResolve, "Chart", typeof(ILineStyleParameterViewModelFactory))]
    public class LineStyleParameterViewModelFactory : ILineStyleParameterViewModelFactory
    {
        private readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public LineStyleParameterViewModelFactory(IntegerParameterViewModelValidator integerParameterViewModelValidator,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _integerParameterViewModelValidator = integerParameterViewModelValidator;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// The line's metadata type is passed to the colour control as its first argument and also
        /// keys the colour update.
        /// </summary>
        public INamedParameterViewModel CreateColorParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IIndicatorLineStyle indicatorLineStyle)
        {
            return new ColorParameterViewModel(indicatorLineStyle.Metadata.Type, indicatorLineStyle.Argb,
                color => { mainThreadIndicatorService.UpdateLineColor(instanceId, indicatorLineStyle.Metadata.Type, color); });
        }

        public INamedParameterViewModel CreateLineDashParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IIndicatorLineStyle indicatorLineStyle)
        {
            // The trailing arguments are step, minimum and maximum, in the same order the integer
            // parameter factory uses, so dash moves by 1 within 0 to 5.
            return new NumberParameterViewModel<int>(_integerParameterViewModelValidator, _validationAdapterFactory, indicatorLineStyle.LineDash,
                MobileLocalizedStrings.LineDash,
                value => { mainThreadIndicatorService.UpdateLineDash(instanceId, indicatorLineStyle.Metadata.Type, value); }, 1, 0, 5);
        }

        public INamedParameterViewModel CreateLineWidthParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IIndicatorLineStyle indicatorLineStyle)
        {
            // Width uses step 1 within 1 to 5, so unlike dash it cannot reach 0.
            return new NumberParameterViewModel<int>(_integerParameterViewModelValidator, _validationAdapterFactory, indicatorLineStyle.LineWidth,
                MobileLocalizedStrings.LineWidth,
                value => { mainThreadIndicatorService.UpdateLineWidth(instanceId, indicatorLineStyle.Metadata.Type, value); }, 1, 1, 5);
        }
    }
}
