using System;
using System.Linq;
using Core.Tools.Application;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Trading
{
    /// <summary>
    /// The symbol list asked for while signed out is loaded once the trading session is ready (it logs the app out
    /// and in again, so it runs in a test process of its own).
    /// </summary>
    [Collection("Root resolver")]
    public class SymbolListTests : IClassFixture<TradingStandInFixture>
    {
        private readonly TradingStandInFixture _stand;

        public SymbolListTests(TradingStandInFixture stand)
        {
            _stand = stand;
            Assert.True(stand.TradingReady, "the app's trading connection to the stand-in was not ready");
        }

        private T Resolve<T>() => _stand.OnMain(() => Resolver.Instance.Resolve<T>());

        [Fact]
        public void SymbolListAskedForBeforeTheSessionIsReadyIsLoadedOnceItIs()
        {
            // Popular Markets asks for the symbol list when it is made, which may be before the trading session is ready.
            var communicator = Resolve<Mobile.Domain.Connection.IServerCommunicator>();
            var connections = Resolve<Mobile.Domain.Connection.IConnectionManager>();
            _stand.OnMain(() => connections.LogOutFromCId(Mobile.Domain.Connection.DisconnectReason.ByUserLogout)).Wait(TimeSpan.FromSeconds(30));
            Assert.True(TradingStandInFixture.WaitFor(() => !_stand.OnMain(() => communicator.IsReady)));
            var storage = _stand.OnMain(() => new Mobile.Infrastructure.Server.Symbol.LightSymbols.LightSymbolStorage(communicator,
                new Mobile.Infrastructure.Server.Translators.LightSymbolTranslator(), Resolver.Instance.Resolve<Mobile.Domain.Repositories.Collections.IRepositoryItemsCollectionFactory>()));
            _stand.OnMain(() => { storage.LoadSymbolsIfNeeded(); return 0; });

            _stand.OnMain(() => connections.LoginToCIdWithCredentials(TradingStandInFixture.Email, TradingStandInFixture.Password, false)).Wait(TimeSpan.FromSeconds(30));
            Assert.True(TradingStandInFixture.WaitFor(() => _stand.OnMain(() => storage.IsReady), 60), "the symbol list was not loaded");
            Assert.Equal(MarketData.Symbols.Select(s => s.Name), _stand.OnMain(() => storage.EnabledSymbols.Select(s => s.Name).ToArray()));
            _stand.OnMain(() => { storage.Dispose(); return 0; });
        }
    }
}
