/*
 * Toolbar item that toggles the details panel between full screen and normal size, shown only when
 * the device reports Desktop app mode. Kind shows the collapse icon while the details panel is
 * full screen and the full-screen icon otherwise. After each toggle it raises PropertyChanged for
 * Kind so bound views refresh. The panel state service is lazy and is resolved only when Kind is
 * read while visible, or when the command runs.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Application;
using static Mobile.Domain.Application.Configuration.AppMode;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems
{
    [Export(InstanceKind.ViewModel, typeof(IDetailsPanelToggleFullScreenToolbarItemViewModel))]
    public class
        DetailsPanelToggleFullScreenToolbarItemViewModel : IDetailsPanelToggleFullScreenToolbarItemViewModel, IDisposable
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;

        private readonly Lazy<ITabletPanelsStateService> _tabletPanelsStateService;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// When hidden, Kind is FullScreen without reading the lazy panel service.
        /// </summary>
        public TabToolbarItemKind Kind => IsVisible
            ? _tabletPanelsStateService.Value.IsDetailsPanelFullscreen
                ? TabToolbarItemKind.CollapseScreen
                : TabToolbarItemKind.FullScreen
            : TabToolbarItemKind.FullScreen;

        public bool IsVisible => _deviceInfoProvider.AppMode == Desktop;

        public IMobileCommand Command { get; }

        /// <summary>
        /// Always empty, so the item is identified by its Kind alone.
        /// </summary>
        public string Title => string.Empty;

        public DetailsPanelToggleFullScreenToolbarItemViewModel(IDeviceInfoProvider deviceInfoProvider,
            Lazy<ITabletPanelsStateService> tabletPanelsStateService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _tabletPanelsStateService = tabletPanelsStateService;

            Command = mobileRelayCommandFactory.Create(ToggleFullscreen);
        }

        private void ToggleFullscreen()
        {
            _tabletPanelsStateService.Value.ToggleChartIsFullScreen();
            // Only Kind is announced. IsVisible and Title do not depend on the panel state.
            PropertyChanged.Raise(this, nameof(Kind));
        }

        public void Dispose()
        {
            // Command is the only resource this item creates.
            Command?.Dispose();
        }
    }
}
