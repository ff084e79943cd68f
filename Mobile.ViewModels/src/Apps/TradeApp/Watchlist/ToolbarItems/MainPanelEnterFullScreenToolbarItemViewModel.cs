/*
 * Toolbar item that switches the main panel to full screen. It is visible only in Desktop app mode
 * while the main panel is not already full screen. Its Kind and Title are fixed, and its command
 * asks the panel state service to set full screen. The class declares PropertyChanged but never
 * raises it, so it does not announce the IsVisible change itself.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Application;
using static Mobile.Domain.Application.Configuration.AppMode;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems
{
    [Export(InstanceKind.ViewModel, typeof(IMainPanelEnterFullScreenToolbarItemViewModel))]
    public class
        MainPanelEnterFullScreenToolbarItemViewModel : IMainPanelEnterFullScreenToolbarItemViewModel, IDisposable
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;

        private readonly Lazy<ITabletPanelsStateService> _tabletPanelsStateService;

        public event PropertyChangedEventHandler? PropertyChanged;

        public TabToolbarItemKind Kind => TabToolbarItemKind.FullScreen;

        /// <summary>
        /// The exit item tests the opposite panel state, so in Desktop mode exactly one of the two
        /// items is visible. The &amp;&amp; short-circuit leaves the lazy service unresolved
        /// outside Desktop mode.
        /// </summary>
        public bool IsVisible => _deviceInfoProvider.AppMode == Desktop &&
                                 !_tabletPanelsStateService.Value.IsMainPanelFullscreen;

        public IMobileCommand Command { get; }

        public string Title => MobileStrings.TabletMainPanelExpandToFullScreen;

        public MainPanelEnterFullScreenToolbarItemViewModel(IDeviceInfoProvider deviceInfoProvider,
            Lazy<ITabletPanelsStateService> tabletPanelsStateService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _tabletPanelsStateService = tabletPanelsStateService;

            Command = mobileRelayCommandFactory.Create(ToggleFullscreen);
        }

        private void ToggleFullscreen()
        {
            // The lazy service is resolved here at the latest.
            _tabletPanelsStateService.Value.SetMainPanelFullScreen();
        }

        public void Dispose()
        {
            // Disposes only the command created in the constructor.
            Command?.Dispose();
        }
    }
}
