/*
 * Declares the drawing tools panel, which pairs commands for rotating, duplicating, editing,
 * removing, locking and creating price alerts with read-only flags a view can bind to. The
 * CanRotate flags sit beside the rotate commands and the Is*Open flags beside the open-sheet
 * commands. A view can therefore enable buttons and highlight open sheets from properties alone.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartDrawingToolsPanelViewModel : IViewModel, IDisposable
    {
        IMobileCommand RotateCounterclockwiseCommand { get; }
        IMobileCommand RotateClockwiseCommand { get; }
        IMobileCommand DuplicateCommand { get; }
        IMobileCommand EditCommand { get; }
        IMobileCommand OpenDrawingEditorSheetCommand { get; }
        IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }
        IMobileCommand OpenDrawingLevelsSheetCommand { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand ToggleLockCommand { get; }
        IMobileCommand CreatePriceAlertCommand { get; }
        IMobileCommand OpenPriceAlertScreenCommand { get; }
        /// <summary>
        /// These flags are kept apart from the commands, so a binding can show rotation
        /// availability without inspecting the commands themselves.
        /// </summary>
        bool CanRotateCounterclockwise { get; }
        bool CanRotateClockwise { get; }
        bool IsLocked { get; }
        bool IsDrawingEditorSheetOpen { get; }
        bool IsDrawingCoordinatesSheetOpen { get; }
        bool IsDrawingLevelsSheetOpen { get; }
        bool IsDrawingLevelsVisible { get; }
        bool IsPriceAlertCreationSheetOpened { get; }
        bool IsCoordinatesEditingEnabled { get; }
    }
}
