/*
 * Tablet layout state: four read-only flags, each with its own change event, changed through this
 * contract only by the paired set, show, hide and toggle methods.
 */
using System;

namespace Mobile.ViewModels.Services.Application
{
    public interface ITabletPanelsStateService
    {
        bool IsDetailsPanelVisible { get; }

        bool IsMainPanelFullscreen { get; }

        bool IsDetailsPanelFullscreen { get; }

        bool IsChartAtTheLeftSide { get; }

        /// <summary>
        /// This is the only toggle here; every other mutator sets an explicit state.
        /// </summary>
        void ToggleChartIsFullScreen();

        void SetDetailsPanelFullscreen();

        void SetDetailsPanelNormalSize();

        void SetMainPanelFullScreen();

        void SetMainPanelNormalSize();

        void SetShowChartAtTheLeftSide(bool value);

        event Action IsDetailsPanelVisibleChanged;

        void ShowDetailsPanel();

        void HideDetailsPanel();

        event Action IsMainPanelFullscreenChanged;

        event Action IsDetailsPanelFullscreenChanged;
        
        event Action IsChartAtTheLeftSideChanged;
    }
}
