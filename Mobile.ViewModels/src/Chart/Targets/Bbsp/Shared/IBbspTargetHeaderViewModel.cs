/*
 * Disposable header text for a Bbsp target: chart type, symbol title and date string.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared
{
   public interface IBbspTargetHeaderViewModel : IDisposable
   {
      string ChartType { get; }
      string SymbolTitle { get; }
      string DateTimeString { get; }
   }
}
