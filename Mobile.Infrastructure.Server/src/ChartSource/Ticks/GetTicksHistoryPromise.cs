/*
 * Loads the same number of historical bid and ask ticks up to an end time through two providers,
 * and merges them into one tick series ordered by time. Both loads start in the constructor. Each
 * Loaded handler stores its array and tries to combine, which does nothing until both arrays have
 * arrived. The merge walks both arrays like a merge sort and pairs each tick with the latest price
 * from the other side. Cleanup detaches the handlers and stops both providers.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Chart;
using System;
using Core.Container;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.TickData;

namespace Mobile.Infrastructure.Server.ChartSource.Ticks
{
    public class GetTicksHistoryPromise : Promise<ChartSourcePromiseResult>
    {
        private readonly IHistoricalTicksProvider _askProvider;
        private readonly IHistoricalTicksProvider _bidProvider;
        private ITickData[] _asks;
        private ITickData[] _bids;

        [Obsolete("Use async await instead")]
        public GetTicksHistoryPromise(ISymbol symbolModel, DateTime endTime, int count,
            IFactory<IHistoricalTicksProvider> historicalTicksProviderFactory, System.Threading.CancellationToken cancellationToken) : base(cancellationToken)
        {
            _bids = null;
            _asks = null;

            _bidProvider = historicalTicksProviderFactory.Create();
            _bidProvider.Loaded += OnBidLoaded;
            _bidProvider.GetTickData(new LoadTickDataTask(count, endTime, symbolModel, QuoteType.Bid));

            _askProvider = historicalTicksProviderFactory.Create();
            _askProvider.Loaded += OnAskLoaded;
            _askProvider.GetTickData(new LoadTickDataTask(count, endTime, symbolModel, QuoteType.Ask));
        }

        private void TryCombineQuotes()
        {
            if (_bids == null || _asks == null)
            {
                return;
            }

            // Both sides empty gives the shared empty data. If only one side is empty, the merge
            // drops every tick, because none has a partner, and returns a new empty series.
            if (_bids.Length == 0 && _asks.Length == 0)
            {
                RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(TicksSourceData.Empty));
                return;
            }

            var sourceData = CombineQuotes();
            RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(sourceData));
        }

        private TicksSourceData CombineQuotes()
        {
            // The capacity is the sum of both lengths, which is the most entries the merge can
            // add.
            var sourceData = new TicksSourceData(_bids.Length + _asks.Length);

            var bidIndex = 0;
            var askIndex = 0;

            // The merge needs both arrays ascending by time. Each pass takes the earlier head, or
            // both heads when their times are equal.
            while (bidIndex < _bids.Length || askIndex < _asks.Length)
            {
                if (bidIndex < _bids.Length
                    && (askIndex == _asks.Length || _bids[bidIndex].DateTime < _asks[askIndex].DateTime))
                {
                    // A bid earlier than every ask has no ask to pair with, so it is skipped. Asks
                    // before the first bid are skipped the same way below.
                    if (askIndex == 0)
                    {
                        bidIndex++;
                        continue;
                    }

                    var tickData = _bids[bidIndex];
                    // Example: bids at times 1 and 3, ask at 2. Bid 1 is skipped, ask 2 pairs with
                    // bid 1, and bid 3 pairs with ask 2, giving two entries.
                    sourceData.Add(tickData.DateTime, (double)tickData.Tick, (double)_asks[askIndex - 1].Tick, true, false);
                    bidIndex++;
                }
                else if (askIndex < _asks.Length
                         && (bidIndex == _bids.Length || _asks[askIndex].DateTime < _bids[bidIndex].DateTime))
                {
                    if (bidIndex == 0)
                    {
                        askIndex++;
                        continue;
                    }

                    var tickData = _asks[askIndex];
                    sourceData.Add(tickData.DateTime, (double)_bids[bidIndex - 1].Tick, (double)tickData.Tick, false, true);
                    askIndex++;
                }
                else if (bidIndex < _bids.Length && askIndex < _asks.Length && _bids[bidIndex].DateTime == _asks[askIndex].DateTime)
                {
                    var bid = _bids[bidIndex];
                    var ask = _asks[askIndex];
                    sourceData.Add(bid.DateTime, (double)bid.Tick, (double)ask.Tick, true, true);
                    askIndex++;
                    bidIndex++;
                }
            }

            sourceData.Freeze();
            return sourceData;
        }

        private void OnBidLoaded(IHistoricalTicksProvider provider, ITickData[] ticks, DateTime dateTime)
        {
            _bids = ticks;
            TryCombineQuotes();
        }

        private void OnAskLoaded(IHistoricalTicksProvider provider, ITickData[] ticks, DateTime dateTime)
        {
            _asks = ticks;
            TryCombineQuotes();
        }

        protected override void Cleanup()
        {
            base.Cleanup();

            _bidProvider.Loaded -= OnBidLoaded;
            _bidProvider.StopLoading();

            _askProvider.Loaded -= OnAskLoaded;
            _askProvider.StopLoading();
        }
    }
}
