/*
 * Contract for the sheet of drawing tools. Five plain commands pick a drawing group, and the
 * current group is exposed as SelectedDrawingGroup. Eighteen asynchronous commands each add one
 * kind of drawing: horizontal, vertical, trend and arrow lines, ray, channel, rectangle, ellipse,
 * triangle, text, three pitchfork variants, and five Fibonacci tools. The numbered summaries on
 * the add commands only count them, from 1 to 18. The view model is disposable, and its factory
 * supplies the shared chart context, the drawing repository, and the frame-period and symbol
 * contexts that adding a drawing may rely on.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IChartDrawingsSheetViewModel : IViewModel, IDisposable
  {
    /// <summary>
    /// Read-only to consumers, so changing the group goes through the implementation, for example
    /// the select-group commands below.
    /// </summary>
    SelectedDrawingGroup SelectedDrawingGroup { get; }

    /// <summary>
    /// These group selectors are synchronous IMobileCommand instances, while the add commands below
    /// are IAsyncMobileCommand instances.
    /// </summary>
    IMobileCommand SelectLinesGroupCommand { get; }
    IMobileCommand SelectPriceAdvisorsGroupCommand { get; }
    IMobileCommand SelectFiguresGroupCommand { get; }

    IMobileCommand SelectFibonacciGroupCommand { get; }
    IMobileCommand SelectIconsGroupCommand { get; }



    #region Command wrappers
    /// <summary>
    /// 1
    /// </summary>
    IAsyncMobileCommand AddHorizontalLineCommand { get; }
    /// <summary>
    /// 2
    /// </summary>
    IAsyncMobileCommand AddVerticalLineCommand { get; }
    /// <summary>
    /// 3
    /// </summary>
    IAsyncMobileCommand AddTrendLineCommand { get; }
    /// <summary>
    /// 4
    /// </summary>
    IAsyncMobileCommand AddRayCommand { get; }
    /// <summary>
    /// 5
    /// </summary>
    IAsyncMobileCommand AddFibonacciRetracementCommand { get; }
    /// <summary>
    /// 6
    /// </summary>
    IAsyncMobileCommand AddFibonacciExpansionCommand { get; }
    /// <summary>
    /// 7
    /// </summary>
    IAsyncMobileCommand AddEquidistantPriceChannelCommand { get; }
    /// <summary>
    /// 8
    /// </summary>
    IAsyncMobileCommand AddRectangleCommand { get; }
    /// <summary>
    /// 9
    /// </summary>
    IAsyncMobileCommand AddTextCommand { get; }
    /// <summary>
    /// 10
    /// </summary>
    IAsyncMobileCommand AddEllipseCommand { get; }
    /// <summary>
    /// 11
    /// </summary>
    IAsyncMobileCommand AddArrowLineCommand { get; }
    /// <summary>
    /// 12
    /// </summary>
    IAsyncMobileCommand AddTriangleCommand { get; }
    /// <summary>
    /// 13
    /// </summary>
    IAsyncMobileCommand AddPitchforkAndrewsCommand { get; }
    /// <summary>
    /// 14
    /// </summary>
    IAsyncMobileCommand AddPitchforkSchiffCommand { get; }
    /// <summary>
    /// 15
    /// </summary>
    IAsyncMobileCommand AddPitchforkModifiedSchiffCommand { get; }
    /// <summary>
    /// 16
    /// </summary>
    IAsyncMobileCommand AddFibonacciArcCommand { get; }
    /// <summary>
    /// 17
    /// </summary>
    IAsyncMobileCommand AddFibonacciFanCommand { get; }
    /// <summary>
    /// 18
    /// </summary>
    IAsyncMobileCommand AddFibonacciTimezonesCommand { get; }

    #endregion
  }
}
