/*
 * Shows a position's take-profit and stop-loss prices and the current distance to each, as strings
 * that fall back to an em dash when a value is missing. The prices are calculated fields read
 * straight from the position. The distances come from per-level value sources that this class
 * obtains from the order values factory, owns and replaces. On the position's Updated event all
 * strings are refreshed and both distance sources are rebuilt; on Recalculated, or when a source
 * invalidates, only the distance strings are refreshed. UpdateProperties asserts the main thread,
 * so construction and the Updated event must happen on it.
 */
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.Domain.Extensions;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources.Orders;
using System;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
   public class PositionDetailsProtectionsCardViewModel : ViewModel, IPositionDetailsProtectionsCardViewModel
   {
      #region Constants

      /// <summary>
      /// An em dash is shown for any missing price or distance.
      /// </summary>
      const string Dash = "—";

      #endregion

      #region Fields

      readonly ICalculatedField<string> _distanceInPipsForStopLossField;
      readonly ICalculatedField<string> _distanceInPipsForTakeProfitField;
      readonly IOrderValuesFactory _orderValuesFactory;
      readonly IPosition _position;
      readonly ICalculatedField<string> _stopLossField;
      readonly ICalculatedField<string> _takeProfitField;
      /// <summary>
      /// Stays null while the matching level is unset, and the distance lambdas then fall back to
      /// Dash.
      /// </summary>
      IValueSourcePerDependency<decimal?> _stopLossDistanceValueSource;
      IValueSourcePerDependency<decimal?> _takeProfitDistanceValueSource;

      #endregion

      #region ctors

      public PositionDetailsProtectionsCardViewModel(IPosition position,
                                                     IOrderValuesFactory orderValuesFactory,
                                                     IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
      {
         _position = position;
         _orderValuesFactory = orderValuesFactory;

         // The distance is turned into text with decimal ToString and no format argument, so it is
         // not rounded to the symbol's digits.
         _distanceInPipsForStopLossField = CalculatedFields.CreateCalculatedField(this, nameof(DistanceInPipsForStopLoss), () => _stopLossDistanceValueSource?.Value?.ToString() ?? Dash);
         _distanceInPipsForTakeProfitField = CalculatedFields.CreateCalculatedField(this, nameof(DistanceInPipsForTakeProfit), () => _takeProfitDistanceValueSource?.Value?.ToString() ?? Dash);
         // Each level is formatted with the symbol's digits info, with Dash given as the default.
         _takeProfitField = CalculatedFields.CreateCalculatedField(this, nameof(TakeProfit), () => _position.TakeProfit.ToQuote(_position.Symbol.DigitsInfo)
                                                                                                             .GetFormattedPriceOrDefault(Dash));
         _stopLossField = CalculatedFields.CreateCalculatedField(this, nameof(StopLoss), () => _position.StopLoss.ToQuote(_position.Symbol.DigitsInfo)
                                                                                                         .GetFormattedPriceOrDefault(Dash));

         StopLossDistancePipsTitle = brokerSpecificStringsProvider.StopLossDistancePips;
         TakeProfitDistancePipsTitle = brokerSpecificStringsProvider.TakeProfitDistancePips;

         _position.Updated += OnPositionUpdated;
         _position.Recalculated += OnPositionRecalculated;

         // Builds the initial strings and sources, which is why the constructor must run on the
         // main thread.
         UpdateProperties();
      }

      #endregion

      #region Properties

      public string TakeProfitDistancePipsTitle { get; }

      public string StopLossDistancePipsTitle { get; }

      public string TakeProfit => _takeProfitField.Value;

      public string StopLoss => _stopLossField.Value;

      public string DistanceInPipsForTakeProfit => _distanceInPipsForTakeProfitField.Value;

      public string DistanceInPipsForStopLoss => _distanceInPipsForStopLossField.Value;

      #endregion

      #region Others

      /// <summary>
      /// The old source is unsubscribed and disposed before it is replaced, so it cannot raise
      /// further invalidations. With no stop loss, the field stays null and the distance shows
      /// Dash.
      /// </summary>
      void ReCreateStopLossDistanceInPipsValueSource()
      {
         if (_stopLossDistanceValueSource != null)
         {
            _stopLossDistanceValueSource.Invalidated -= OnDistanceValueSourceInvalidated;
            _stopLossDistanceValueSource.Dispose();
            _stopLossDistanceValueSource = null;
         }

         if (_position.StopLoss == null)
            return;

         // Passes the inverted trade side and the position's own stop loss trigger method.
         _stopLossDistanceValueSource = _orderValuesFactory.CreateCurrentDistanceValue(_position.Symbol, _position.TradeSide.Invert(), _position.StopLoss.Value, _position.StopLossTriggerMethod);
         _stopLossDistanceValueSource.Invalidated += OnDistanceValueSourceInvalidated;
      }

      void ReCreateTakeProfitDistanceInPipsValueSource()
      {
         if (_takeProfitDistanceValueSource != null)
         {
            _takeProfitDistanceValueSource.Invalidated -= OnDistanceValueSourceInvalidated;
            _takeProfitDistanceValueSource.Dispose();
            _takeProfitDistanceValueSource = null;
         }

         if (_position.TakeProfit == null)
            return;

         // Take profit is always measured with OrderTriggerMethod.Price, unlike stop loss, which
         // uses the position's trigger method.
         _takeProfitDistanceValueSource = _orderValuesFactory.CreateCurrentDistanceValue(_position.Symbol, _position.TradeSide.Invert(), _position.TakeProfit.Value,
                                                                                         OrderTriggerMethod.Price);
         _takeProfitDistanceValueSource.Invalidated += OnDistanceValueSourceInvalidated;
      }

      void OnDistanceValueSourceInvalidated() => UpdateDistances();

      void UpdateDistances()
      {
         _distanceInPipsForStopLossField.Refresh();
         _distanceInPipsForTakeProfitField.Refresh();
      }

      /// <summary>
      /// Order matters here: the sources are rebuilt before UpdateDistances, so the distance fields
      /// read the new sources and not the disposed ones.
      /// </summary>
      void UpdateProperties()
      {
         ThreadAssert.IsMain();

         _takeProfitField.Refresh();
         _stopLossField.Refresh();

         ReCreateStopLossDistanceInPipsValueSource();
         ReCreateTakeProfitDistanceInPipsValueSource();

         UpdateDistances();
      }

      /// <summary>
      /// Recalculation re-reads the existing sources without rebuilding them; only Updated
      /// recreates them from the current levels.
      /// </summary>
      void OnPositionRecalculated(IPosition _) => UpdateDistances();

      void OnPositionUpdated(IPosition _) => UpdateProperties();

      #endregion

      #region IDisposable

      public void Dispose()
      {
         // Detaches from the position and from each live distance source before disposing it.
         _position.Updated -= OnPositionUpdated;
         _position.Recalculated -= OnPositionRecalculated;
         if(_stopLossDistanceValueSource != null)
         {
            _stopLossDistanceValueSource.Invalidated -= OnDistanceValueSourceInvalidated;
            _stopLossDistanceValueSource.Dispose();
         }
         if (_takeProfitDistanceValueSource != null)
         {
            _takeProfitDistanceValueSource.Invalidated -= OnDistanceValueSourceInvalidated;
            _takeProfitDistanceValueSource.Dispose();
         }
      }

      #endregion
   }
}
