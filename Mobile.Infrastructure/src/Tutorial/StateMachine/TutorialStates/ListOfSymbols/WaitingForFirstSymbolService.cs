/*
 * Watches the current watchlist and completes a task with true once the item at sort order 0 has
 * the tutorial symbol's name. The constructor creates the task and subscribes CheckFirstSymbol to
 * both item changes and order changes. It then starts a fire-and-forget lookup of the tutorial
 * symbol. Checks do nothing until that lookup stores the name, and after storing it the lookup
 * runs one check itself. Dispose is the only place the two handlers are detached.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Watchlist;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    // waits until user adds our symbol as 1st symbol in the watchlist
    [Export(typeof(IWaitingForFirstSymbolService), InstanceKind.NewInstanceOnEveryRequest)]
    public class WaitingForFirstSymbolService : IWaitingForFirstSymbolService
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;

        /// <summary>
        /// Completes with true once the tutorial symbol holds sort order 0, or with false when no
        /// tutorial symbol is configured or its lookup fails. Otherwise it stays pending.
        /// </summary>
        private readonly TaskCompletionSource<bool> _taskCompletionSource;

        /// <summary>
        /// Stays null until the lookup succeeds; CheckFirstSymbol returns early while it is null,
        /// so watchlist events raised before then are skipped.
        /// </summary>
        private string _symbolForTutorialName;

        public WaitingForFirstSymbolService(
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;

            _taskCompletionSource = new TaskCompletionSource<bool>();

            // Both events are hooked before the lookup starts. Changes that arrive before the name
            // is known are skipped, but the check run after the lookup looks at the watchlist as
            // it is at that moment.
            _currentWatchlistSymbolRepository.Items.Changed += CheckFirstSymbol;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged += CheckFirstSymbol;

            // no need to wait for result
            GetSymbolForTutorial();
        }

        //------------------------------------------------------------------------------------------------------------------
        public Task<bool> Task => _taskCompletionSource.Task;

        private async void GetSymbolForTutorial()
        {
            ISymbol symbolForTutorial;
            try
            {
                symbolForTutorial = await _symbolForTutorialFromConfigurationProvider.Get(PublicCancellationToken.None);
            }
            catch (System.Exception)
            {
                // A failed lookup counts as no tutorial symbol.
                symbolForTutorial = null;
            }

            if (symbolForTutorial == null)
            {
                // SetResult can be used here because the task cannot already be complete:
                // CheckFirstSymbol completes it only after the name is set.
                _taskCompletionSource.SetResult(false);
                return;
            }

            _symbolForTutorialName = symbolForTutorial.Name;
            CheckFirstSymbol();
        }

        private void CheckFirstSymbol()
        {
            if (_symbolForTutorialName == null)
            {
                return;
            }

            // The first item is found by SortOrder 0, not by its position in Items; when no item
            // has sort order 0, as in an empty watchlist, nothing happens until the next event.
            var firstWatchlistSymbolWrapper = _currentWatchlistSymbolRepository.Items.FirstOrDefault(item => item.WatchlistSymbolItem.SortOrder == 0);
            if (firstWatchlistSymbolWrapper == null)
            {
                return;
            }

            var isOurSymbolFirst = firstWatchlistSymbolWrapper.WatchlistSymbolItem.Name == _symbolForTutorialName;
            if (isOurSymbolFirst)
            {
                // TrySetResult lets later events call this again after completion without
                // throwing.
                _taskCompletionSource.TrySetResult(true);
            }
        }

        public void Dispose()
        {
            _currentWatchlistSymbolRepository.Items.Changed -= CheckFirstSymbol;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged -= CheckFirstSymbol;
        }
    }
}
