/*
 * Stores the show-status-panel setting in a memento and raises a change event only when the stored
 * value actually changes. One singleton instance serves both the reporter and the receiver
 * interfaces, so the side that writes and the side that reads share a single value. Both reads and
 * writes are asserted to run on the main thread.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    [Export(InstanceKind.Singleton, typeof(IBalanceLineShowStatusPanelSettingReceiverService), typeof(IBalanceLineShowStatusPanelSettingReporterService))]
    public class BalanceLineShowStatusPanelSettingReporterService : IBalanceLineShowStatusPanelSettingReporterService, IBalanceLineShowStatusPanelSettingReceiverService
    {
        private readonly StatusPanelMemento _statusPanelMemento;

        public BalanceLineShowStatusPanelSettingReporterService(StatusPanelMemento statusPanelMemento)
        {
            _statusPanelMemento = statusPanelMemento;
        }

        public void SetShowStatusPanelSetting(bool value)
        {
            ThreadAssert.IsMain();
            // Writing the same value again is ignored, so listeners see no event.
            if (_statusPanelMemento.ShowStatusPanelSetting == value)
            {
                return;
            }

            _statusPanelMemento.ShowStatusPanelSetting = value;

            // The event is raised after the memento is updated, so listeners that read
            // ShowStatusPanelSetting get the new value.
            ShowStatusPanelSettingChanged.Raise();
        }

        public bool ShowStatusPanelSetting
        {
            get
            {
                ThreadAssert.IsMain();
                return _statusPanelMemento.ShowStatusPanelSetting;
            }
        }

        public event Action ShowStatusPanelSettingChanged;
    }
}
