/*
 * Loads one broker's GUI settings through IGuiSettingsLoader and, on success, installs the
 * resulting provider in the CId GUI settings storage, reporting the outcome as a PromiseResult.
 * All three dependencies arrive as Lazy and are first resolved inside ApplyAsync, so constructing
 * the updater creates none of them. The storage and loader can therefore themselves depend on this
 * updater.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IGuiSettingsStorageUpdater))]
    public class GuiSettingsStorageUpdater : IGuiSettingsStorageUpdater
    {
        private readonly System.Lazy<ICIdCommunicator> _cIdCommunicator;
        private readonly System.Lazy<ICIdGuiSettingsStorage> _cIdGuiSettingsStorageLazy;
        private readonly System.Lazy<IGuiSettingsLoader> _guiSettingsLoaderLazy;

        public GuiSettingsStorageUpdater(System.Lazy<ICIdCommunicator> cIdCommunicator,
            System.Lazy<ICIdGuiSettingsStorage> cIdGuiSettingsStorageLazyCircularDependency,
            System.Lazy<IGuiSettingsLoader> guiSettingsLoaderLazyCircularDependency)
        {
            _cIdCommunicator = cIdCommunicator;
            _cIdGuiSettingsStorageLazy = cIdGuiSettingsStorageLazyCircularDependency;
            _guiSettingsLoaderLazy = guiSettingsLoaderLazyCircularDependency;
        }

        #region IGuiSettingsStorageUpdater Members

        /// <summary>
        /// Any result other than Ok, whether from a failed request, missing settings or
        /// cancellation, yields Failure and leaves the storage untouched.
        /// </summary>
        public async Task<PromiseResult> ApplyAsync(string immutableSimplifiedBrokerName, Core.Tools.Cancellation.IPublicCancellationToken publicCancellationToken)
        {
            // A load cancelled by the token fails like any other, so a state that awaits this in Enter goes on.
            var loadResult = await _guiSettingsLoaderLazy.Value.LoadAsync(_cIdCommunicator.Value, immutableSimplifiedBrokerName, publicCancellationToken).HandleCancellation();
            var guiSettingsSectionsProvider = loadResult as Ok<Core.GuiSettings.Model.IGuiSettingsSectionsProvider>;
            if (guiSettingsSectionsProvider != null)
            {
                // Only a successful load replaces the storage's section provider.
                _cIdGuiSettingsStorageLazy.Value.SetSectionProvider(guiSettingsSectionsProvider.Value);
                return PromiseResult.Success;
            }
            return PromiseResult.Failure;
        }

        #endregion
    }
}
