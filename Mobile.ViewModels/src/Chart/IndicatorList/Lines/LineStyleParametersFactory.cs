/*
 * Decides which style controls a single indicator line gets, and in what order. It hands the
 * building of each control to the line-style parameter factory. The sequence is built lazily and
 * then turned into an array at once, so every control is created during the Create call.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    [Export(InstanceKind.PerResolve, "Chart", typeof(ILineStyleParametersFactory))]
    public class LineStyleParametersFactory : ILineStyleParametersFactory
    {
        private readonly ILineStyleParameterViewModelFactory _parameterFactory;

        public LineStyleParametersFactory(ILineStyleParameterViewModelFactory parameterFactory)
        {
            _parameterFactory = parameterFactory;
        }

        public INamedParameterViewModel[] Create(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IIndicatorLineStyle indicatorLineStyle, IIndicatorMetadata indicatorMetadata)
        {
            // ToArray runs the iterator to its end once, so later reads of the array do not
            // rebuild the controls.
            return CreateEnumerable(mainThreadIndicatorService, instanceId, indicatorLineStyle, indicatorMetadata).ToArray();
        }

        private IEnumerable<INamedParameterViewModel> CreateEnumerable(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IIndicatorLineStyle indicatorLineStyle, IIndicatorMetadata indicatorMetadata)
        {
            yield return _parameterFactory.CreateColorParameter(mainThreadIndicatorService, instanceId, indicatorLineStyle);

            // Non-overlay indicators stop after the colour control, so they get colour only.
            if (!indicatorMetadata.IsOverlay)
            {
                yield break;
            }

            // Histogram plots skip the dash control. An overlay histogram gets colour and width,
            // while any other overlay line gets colour, dash and width.
            if (indicatorLineStyle.Metadata.PlotType != Domain.Chart.PlotType.Histogram)
            {
                yield return _parameterFactory.CreateLineDashParameter(mainThreadIndicatorService, instanceId, indicatorLineStyle);
            }

            yield return _parameterFactory.CreateLineWidthParameter(mainThreadIndicatorService, instanceId, indicatorLineStyle);
        }
    }
}
