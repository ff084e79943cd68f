/*
 * Runs the symbol-list tutorial state against fakes: the watchlist is a bare fake, and the
 * configured tutorial symbol lookup returns a faulted task. The state factory returns a fake state
 * whose TutorialStep is the first argument it was created with. The state returned from
 * MoveToNextStep therefore shows which step the real state asked for after the lookup failed.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class TutorialTests
    {
        [Fact]
        public async Task The_symbol_list_step_ends_with_an_error_when_the_tutorial_symbol_lookup_throws()
        {
            var watchlist = Fake.Of<ICurrentWatchlistSymbolRepository>(("Items", Fake.Of<IRepositoryItemsCollection<IWatchlistSymbolWrapper>>()));
            var configuration = Fake.Of<ISymbolForTutorialFromConfigurationProvider>(
                ("Get", Task.FromException<ISymbol>(new InvalidOperationException("settings not loaded"))));
            var waiters = Fake.Of<IFactory<IWaitingForFirstSymbolService>>(
                ("Create", (Func<object[], object>)(_ => new WaitingForFirstSymbolService(watchlist, configuration))));
            var states = Fake.Of<ITutorialStateFactory>(
                ("Create", (Func<object[], object>)(args => Fake.Of<ITutorialState>(("TutorialStep", args[0])))));

            // WaitAsync turns a hang into a TimeoutException after 5 seconds instead of a test run
            // that never ends.
            var next = await new ListOfSymbolsTutorialState(states, waiters).MoveToNextStep().WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal(TutorialStep.TutorialCompletedWithError, next.TutorialStep);
        }
    }
}
