/*
 * Checks that when the loader cancels, GuiSettingsStorageUpdater.ApplyAsync returns an
 * unsuccessful Result instead of letting the cancellation escape from the await.
 */
using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Xunit;

namespace Mobile.Tests.Server
{
    public class GuiSettingsStorageUpdaterTests
    {
        /// <summary>
        /// Returns a task that is already cancelled, the outcome of a load cut off before it
        /// finished.
        /// </summary>
        private sealed class CancelledLoader : IGuiSettingsLoader
        {
            public Task<Result<IGuiSettingsSectionsProvider>> LoadAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedBrokerName, IPublicCancellationToken token)
                => Task.FromCanceled<Result<IGuiSettingsSectionsProvider>>(new System.Threading.CancellationToken(true));
        }

        /// <summary>The connection states await this in an async void Enter; a throw there ends the app when a state is left mid-load.</summary>
        [Fact]
        public async Task ALoadCancelledByLeavingTheStateFailsInsteadOfThrowing()
        {
            // The communicator Lazy yields null, and the storage Lazy throws if its value is ever
            // created.
            var updater = new GuiSettingsStorageUpdater(new Lazy<ICIdCommunicator>(() => null),
                new Lazy<ICIdGuiSettingsStorage>(() => throw new InvalidOperationException("nothing is stored")),
                new Lazy<IGuiSettingsLoader>(() => new CancelledLoader()));

            // The token argument is null.
            var result = await updater.ApplyAsync("broker", null);

            // Reaching this line means the await did not throw. Succeed must also be false.
            Assert.False(result.Succeed);
        }
    }
}
