/*
 * The controller and a SmallIndicatorController it owns talk only through one private
 * MessageDispatcher. History requests get full copies of the Open, High, Low and Close series from
 * index 0. Each bar change in the data manager sends the bars from that index to the end, then
 * asks for a recalculation. Results come back as UpdateIndicatorSeriesMessage and are written into
 * the parameters' series. Dispose detaches from the data manager first, then disposes the small
 * controller and removes the handlers.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.Initialization;
using Mobile.AlgoModel.Messages.MarketApi;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.SymbolsApi.Small;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.Controllers.Indicators
{
    /// <summary>
    /// Runs one indicator on the bars of a main-thread data manager: answers the indicator side's data
    /// requests, passes on every changed bar, recalculates, and writes the lines it sends back into the
    /// instance's indicator data series (matched by line type).
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IBigIndicatorController))]
    public sealed class MobileBigIndicatorController : IBigIndicatorController
    {
        private readonly MobileBigIndicatorControllerParameters _parameters;
        private readonly IMainThreadDataManager _dataManager;
        /// <summary>
        /// Owned by this instance, so its messages reach only this controller and its small
        /// controller.
        /// </summary>
        private readonly MessageDispatcher _messageDispatcher = new MessageDispatcher();
        private readonly SmallIndicatorController _smallIndicatorController;

        public MobileBigIndicatorController(MobileBigIndicatorControllerParameters parameters, IAlgoActivator algoActivator)
        {
            _parameters = parameters;
            _dataManager = parameters.DataManager;
            // Handlers are subscribed before the small controller is built and before the first
            // messages are sent, so they are already in place when those messages go out.
            _messageDispatcher.Subscribe<LoadChartSourceHistoryMessage>(OnLoadChartSourceHistory);
            _messageDispatcher.Subscribe<LoadIncomingIndicatorSeriesMessage>(OnLoadIncomingIndicatorSeries);
            _messageDispatcher.Subscribe<UpdateIndicatorSeriesMessage>(OnUpdateIndicatorSeries);
            _smallIndicatorController = new SmallIndicatorController(parameters.IndicatorMetadata, parameters.SymbolName,
                parameters.ChartFramePeriod, parameters.ParameterValues, _messageDispatcher, algoActivator);
            // Initialization is sent before the first calculation.
            _messageDispatcher.Send(new InitializeSmallIndicatorMessage());
            _messageDispatcher.Send(new CalculateIndicatorMessage());
            // Attached last, so no live bar is passed on before the small controller has been
            // initialized and has run once.
            _dataManager.SingleItemChanged += OnSingleItemChanged;
        }

        private void OnLoadChartSourceHistory(LoadChartSourceHistoryMessage message)
        {
            // The reply always covers every bar from index 0, whatever the request holds.
            _messageDispatcher.Send(new LoadedHistoryChartSourceDataMessage
            {
                Open = Read(_dataManager.Open, 0),
                High = Read(_dataManager.High, 0),
                Low = Read(_dataManager.Low, 0),
                Close = Read(_dataManager.Close, 0)
            });
        }

        private void OnLoadIncomingIndicatorSeries(LoadIncomingIndicatorSeriesMessage message)
        {
            var series = _dataManager.GetSeriesByFullName(message.IndicatorSeriesIdentity);
            // If the data manager knows no series by that name, no reply is sent.
            if (series != null)
            {
                _messageDispatcher.Send(new UpdatedIncomingIndicatorSeriesDataMessage(message.IndicatorSeriesIdentity, 0, Read(series, 0)));
            }
        }

        private void OnSingleItemChanged(SingleItemChangedEventArgs args)
        {
            // Example: with 100 bars, an Update at index 99 sends one value per column; an Append
            // that makes 101 bars arrives with index 100 and also sends one value.
            _messageDispatcher.Send(new UpdatedLiveChartSourceDataMessage
            {
                StartIndex = args.Index,
                Open = Read(_dataManager.Open, args.Index),
                High = Read(_dataManager.High, args.Index),
                Low = Read(_dataManager.Low, args.Index),
                Close = Read(_dataManager.Close, args.Index)
            });
            // The indicator is recalculated after every changed bar, both appends and updates.
            _messageDispatcher.Send(new CalculateIndicatorMessage());
        }

        private void OnUpdateIndicatorSeries(UpdateIndicatorSeriesMessage message)
        {
            foreach (var data in message.Data)
            {
                // Lines are matched to series by LineType. A line with no matching series is
                // skipped, and when several series match, the first one wins.
                var series = _parameters.DataSeries.FirstOrDefault(s => s.LineType == data.Identity);
                if (series == null)
                {
                    continue;
                }
                for (var i = 0; i < data.Values.Length; i++)
                {
                    // Example: StartIndex 5 with three values writes indexes 5, 6 and 7.
                    series[data.StartIndex + i] = data.Values[i];
                }
            }
        }

        private static double[] Read(IReadOnlyDataSeries<double> series, int startIndex)
        {
            // The Math.Max clamp gives an empty array when startIndex is past the end; for
            // example, Count 10 and startIndex 12 give 0 values.
            var count = Math.Max(0, series.Count - startIndex);
            var values = new double[count];
            for (var i = 0; i < count; i++)
            {
                values[i] = series[startIndex + i];
            }
            return values;
        }

        public void Dispose()
        {
            // Detaching comes first, so no live update reaches the small controller after it has
            // been disposed.
            _dataManager.SingleItemChanged -= OnSingleItemChanged;
            _smallIndicatorController.Dispose();
            _messageDispatcher.Unsubscribe<LoadChartSourceHistoryMessage>(OnLoadChartSourceHistory);
            _messageDispatcher.Unsubscribe<LoadIncomingIndicatorSeriesMessage>(OnLoadIncomingIndicatorSeries);
            _messageDispatcher.Unsubscribe<UpdateIndicatorSeriesMessage>(OnUpdateIndicatorSeries);
        }
    }
}
