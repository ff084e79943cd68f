/*
 * Tablet panel state that does nothing. Every mutator is empty, every state flag reads false, and
 * none of the change events is ever raised.
 */
using System;

namespace Mobile.ViewModels.Services.Application
{
    public class DefaultTabletPanelsStateService : ITabletPanelsStateService
    {
        public void ToggleChartIsFullScreen()
        {
        }

        public void SetDetailsPanelFullscreen()
        {
        }

        public void SetDetailsPanelNormalSize()
        {
        }

        public void SetMainPanelFullScreen()
        {
        }

        public void SetMainPanelNormalSize()
        {
        }

        public void SetShowChartAtTheLeftSide(bool value)
        {
        }

        /// <summary>
        /// These are constant values, so nothing read here changes after ShowDetailsPanel,
        /// SetMainPanelFullScreen or any other call.
        /// </summary>
        public bool IsDetailsPanelVisible => false;
        public bool IsMainPanelFullscreen => false;
        public bool IsDetailsPanelFullscreen => false;
        public bool IsChartAtTheLeftSide => false;
        public event Action IsDetailsPanelVisibleChanged;
        public void ShowDetailsPanel()
        {
        }

        public void HideDetailsPanel()
        {
        }

        public event Action IsMainPanelFullscreenChanged;
        public event Action IsDetailsPanelFullscreenChanged;
        public event Action IsChartAtTheLeftSideChanged;
    }
}
