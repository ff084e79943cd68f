/*
 * One row of the period selector: it shows a chart frame period, applies it to the chart and keeps
 * its favourite flag in step with the favourites persistence service. The flag lives in a
 * thread-safe field whose change callback writes each change to persistence, so setting IsFavorite
 * is all that saving needs. ToggleIsFavoriteCommand refuses new favourites once 20 are stored and
 * shows a warning dialog instead, and ApplyCommand is ignored while that dialog is open. Dispose
 * releases the field, both commands and the dialog operation.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  public sealed class PeriodSelectorItemViewModel : ViewModel, IPeriodSelectorItemViewModel
  {
    private readonly IChartFramePeriodContext _chartFramePeriodContext;
    private readonly IChartJsonContext _chartJsonContext;
    private readonly ICloseScreenService _closeScreenService;
    private readonly IDialogService _dialogService;
    private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
    private readonly IContext<bool> _isAppliedContext;
    private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;
    private readonly IMobileThreadSafeField<bool> _isFavoriteField;
    private readonly ISingularAsyncOperation _showDialogOperation;
    /// <summary>
    /// True from just before the favourites-limit dialog is shown until its awaited call returns;
    /// Apply reads it to ignore apply requests during that time.
    /// </summary>
    private bool _isWarningDialogShowing;

    public PeriodSelectorItemViewModel(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext,
      ChartFramePeriod chartFramePeriod, bool isSelected,
      IContext<bool> isAppliedContext, IMobileRelayCommandFactory mobileRelayCommandFactory,
      IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
      IDialogService dialogService,
      IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService,
      ISingularAsyncOperationFactory singularAsyncOperationFactory)
    {
      _closeScreenService = closeScreenService;
      _chartFramePeriodContext = chartFramePeriodContext;
      _chartJsonContext = chartJsonContext;
      _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;

      ChartFramePeriod = chartFramePeriod;
      Text = ChartFramePeriod.ToLongName();
      IsSelected = isSelected;
      _isAppliedContext = isAppliedContext;
      _dialogService = dialogService;
      _isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;

      // Starts as whether any stored favourite equals this period, so a row for an already saved
      // period starts as favourite; the callback then turns each later change into an add or a
      // remove.
      _isFavoriteField = MobileThreadSafeFields.CreateMutable(this,
        _favoriteChartFramePeriodPersistenceService.Items.Any(item => item.Equals(ChartFramePeriod)),
        OnIsFavoriteFieldValueChanged);

      ApplyCommand = mobileRelayCommandFactory.Create(Apply);

      ToggleIsFavoriteCommand = mobileRelayCommandFactory.Create(ToggleIsFavorite);

      _showDialogOperation = singularAsyncOperationFactory.Create(nameof(PeriodSelectorItemViewModel),
        ShowYouExceedMaximumAmountOfFavouritesTimeframesDialog);
    }

    public string Text { get; }

    public bool IsSelected { get; }

    public bool IsFavorite
    {
      get => _isFavoriteField.Get();
      private set => _isFavoriteField.Set(value);
    }

    public ChartFramePeriod ChartFramePeriod { get; }

    public IMobileCommand ApplyCommand { get; }

    public IMobileCommand ToggleIsFavoriteCommand { get; }

    private async Task ShowYouExceedMaximumAmountOfFavouritesTimeframesDialog(IPublicCancellationToken publicCancellationToken)
    {
      _isWarningDialogShowing = true;

      await _dialogService.ShowMessageBoxAsync(string.Empty, MobileStrings.YouExceedMaximumAmountOfFavouritesTimeframes, MobileStrings.OK, publicCancellationToken).HandleCancellation();

      _isWarningDialogShowing = false;
    }

    private void ToggleIsFavorite()
    {
      // Only adding is capped: with 20 or more stored, toggling a non-favourite starts the warning
      // dialog and leaves IsFavorite false, while toggling an existing favourite still removes it,
      // e.g. 20 stored including this one leaves 19.
      if (!IsFavorite)
        if (_favoriteChartFramePeriodPersistenceService.Items.Count >= 20)
        {
          _showDialogOperation.Start();

          return;
        }

      IsFavorite = !IsFavorite;
    }

    private void OnIsFavoriteFieldValueChanged(bool value)
    {
      if (value)
        _favoriteChartFramePeriodPersistenceService.AddFavorite(ChartFramePeriod);
      else
        _favoriteChartFramePeriodPersistenceService.RemoveFavorite(ChartFramePeriod);
    }

    private void Apply()
    {
      if (_isWarningDialogShowing)
        return;

      // The old period is read before the context is overwritten so the Heikin-Ashi check below
      // can compare old and new.
      var previousChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
      _chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;

      // The first Apply on a given isAppliedContext sets it and closes the screen; later calls
      // only change the period without closing again.
      if (!_isAppliedContext.Value)
      {
        _isAppliedContext.Value = true;
        _closeScreenService.Close();
      }

      // When the service reports a switch to Heikin-Ashi, the plot type is forced to Line; this
      // runs after the close call, so it also happens on the Apply that closes the screen.
      if (_isChartFramePeriodChangedToHeikinAshiService.IsChartFramePeriodChangedToHeikinAshi(previousChartFramePeriod,
        ChartFramePeriod))
        _chartJsonContext.ChartPlotType = ChartPlotType.Line;
    }

    public void Dispose()
    {
      _isFavoriteField.Dispose();
      ApplyCommand.Dispose();
      ToggleIsFavoriteCommand.Dispose();
      _showDialogOperation.Dispose();
    }
  }
}
