/*
 * Toolbar item that returns the main panel from full screen to normal size. It is visible only in
 * Desktop app mode while the main panel is full screen. Kind and Title are fixed, and its command
 * asks the panel state service for normal size. The class declares PropertyChanged but never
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
    [Export(InstanceKind.ViewModel, typeof(IMainPanelExitFullScreenToolbarItemViewModel))]
    public class
        MainPanelExitFullScreenToolbarItemViewModel : IMainPanelExitFullScreenToolbarItemViewModel, IDisposable
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;

        private readonly Lazy<ITabletPanelsStateService> _tabletPanelsStateService;

        public event PropertyChangedEventHandler? PropertyChanged;

        public TabToolbarItemKind Kind => TabToolbarItemKind.CollapseScreen;

        /// <summary>
        /// The enter item tests the opposite panel state, so in Desktop mode exactly one of the two
        /// items is visible. Outside Desktop mode the lazy service is not resolved.
        /// </summary>
        public bool IsVisible => _deviceInfoProvider.AppMode == Desktop &&
                                 _tabletPanelsStateService.Value.IsMainPanelFullscreen;

        public IMobileCommand Command { get; }

        public string Title => MobileStrings.TabletMainPanelClassicView;


        public MainPanelExitFullScreenToolbarItemViewModel(IDeviceInfoProvider deviceInfoProvider,
            Lazy<ITabletPanelsStateService> tabletPanelsStateService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _tabletPanelsStateService = tabletPanelsStateService;

            Command = mobileRelayCommandFactory.Create(ToggleFullscreen);
        }

        private void ToggleFullscreen()
        {
            // Despite the method name, this always sets normal size; it does not toggle.
            _tabletPanelsStateService.Value.SetMainPanelNormalSize();
        }

        public void Dispose()
        {
            // Disposes only the command created in the constructor.
            Command?.Dispose();
        }
    }
}
