/*
 * Turns an aggregated position into one ClosePositionParameter per source position, in
 * SourcePositions order. Each parameter carries the given method name and the default VWAP
 * calculation mode. The build configuration's IsElronexBroker flag chooses between plain
 * parameters and an extended variant that links all the requests together.
 */
using System.Linq;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    [Export(exportedTypes: new[] {typeof(ICloseAggregatedPositionsParametersFactory)})]
    public sealed class CloseAggregatedPositionsParametersFactory : ICloseAggregatedPositionsParametersFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;

        public CloseAggregatedPositionsParametersFactory(
            [NotNull] IBuildConfiguration buildConfiguration,
            [NotNull] IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
        {
            _buildConfiguration = buildConfiguration;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
        }

        public ClosePositionParameter[] Create(IAggregatedPosition aggregatedPosition, string methodName)
        {
            // For IsElronexBroker, every request also carries the group's estimated close price
            // as DesiredVwap, the quick-trade check tolerance, and the id of the first source
            // position as CloseWithPositionId.
            if (_buildConfiguration.IsElronexBroker)
                return CreateForElronex(aggregatedPosition, methodName);

            // For example, three source positions give an array of three independent parameters,
            // and an empty group gives an empty array.
            return aggregatedPosition.SourcePositions
                .Select(position => new ClosePositionParameter(position, methodName, Mobile.Domain.Trade.VwapCalculationMode.Default))
                .ToArray();
        }

        private ClosePositionParameter[] CreateForElronex(IAggregatedPosition aggregatedPosition, string methodName)
        {
            // First() throws InvalidOperationException on an empty group, so unlike the default
            // path this one needs at least one source position; the id is captured once and shared
            // by every element.
            var closeWithPositionId = aggregatedPosition.SourcePositions.First().Id;

            return aggregatedPosition.SourcePositions
                .Select(position =>
                {
                    // The tolerance is read from the settings service as each element is built,
                    // and the same EstimatedClosePrice is used for every position in the group.
                    var parameter = new ClosePositionParameter(position, methodName, Mobile.Domain.Trade.VwapCalculationMode.Default)
                    {
                        DesiredVwap = aggregatedPosition.EstimatedClosePrice,
                        CheckTolerance = _quickTradeCheckToleranceSettingsService.CheckTolerance,
                        CloseWithPositionId = closeWithPositionId,
                    };

                    return parameter;
                })
                .ToArray();
        }
    }
}
