/*
 * Folds the ranges of a panel's indicators into one range, taking the smallest minimum and the
 * largest maximum. It then passes that range and the panel height in pixels to the general
 * transformation service.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Scales an indicator panel to the joint range of all its indicators over the panel's height.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IIndicatorPanelYTransformationCalculationService))]
    public class IndicatorPanelYTransformationCalculationService : IIndicatorPanelYTransformationCalculationService
    {
        private readonly IIndicatorPanelMinMaxProvider _indicatorPanelMinMaxProvider;
        private readonly IYTransformationCalculationService _yTransformationCalculationService;

        public IndicatorPanelYTransformationCalculationService(IIndicatorPanelMinMaxProvider indicatorPanelMinMaxProvider,
                                                               IYTransformationCalculationService yTransformationCalculationService)
        {
            _indicatorPanelMinMaxProvider = indicatorPanelMinMaxProvider;
            _yTransformationCalculationService = yTransformationCalculationService;
        }

        public IYTransformation Calculate(IIndicatorPanelViewModel panelViewModel)
        {
            MinMax? joint = null;
            foreach (var indicatorInstance in panelViewModel.IndicatorInstances)
            {
                MinMax? minMax = _indicatorPanelMinMaxProvider.TryToCalculate(panelViewModel, indicatorInstance);
                // An indicator with no finite visible value adds nothing to the range instead of
                // stretching it.
                if (!minMax.HasValue)
                {
                    continue;
                }

                // For ranges (0, 50) and (-10, 30), the joint range becomes (-10, 50).
                joint = joint.HasValue
                    ? new MinMax(Math.Min(joint.Value.Min, minMax.Value.Min), Math.Max(joint.Value.Max, minMax.Value.Max))
                    : minMax;
            }

            // The joint range is still null when the panel has no indicators or none of them has a
            // finite visible value, and that null is passed on as is.
            return _yTransformationCalculationService.Calculate(joint, panelViewModel.SizeProvider.HeightInPixels, 0d, 0d);
        }
    }
}
