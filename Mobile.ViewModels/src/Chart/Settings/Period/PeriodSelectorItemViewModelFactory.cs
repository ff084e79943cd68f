/*
 * Creates period selector rows. The container-exported factory holds the services all rows share,
 * namely the command factory, favourites persistence, dialog service, Heikin-Ashi change check and
 * singular async operation factory, and Create merges them with the per-screen close service and
 * contexts plus the row's own period, selection flag and applied context. Because one persistence
 * service instance goes to every row this factory builds, those rows read and write favourites
 * through the same object.
 */
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
  [Export(typeof(IPeriodSelectorItemViewModelFactory))]
  public sealed class PeriodSelectorItemViewModelFactory : IPeriodSelectorItemViewModelFactory
  {
    private readonly IDialogService _dialogService;
    private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
    private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;

    private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
    private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

    public PeriodSelectorItemViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
      IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
      IDialogService dialogService,
      IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService,
      ISingularAsyncOperationFactory singularAsyncOperationFactory)
    {
      _mobileRelayCommandFactory = mobileRelayCommandFactory;
      _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
      _dialogService = dialogService;
      _isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;
      _singularAsyncOperationFactory = singularAsyncOperationFactory;
    }

    /// <summary>
    /// Each call returns a new row; rows given the same isAppliedContext share it, so only the
    /// first Apply among them closes the screen.
    /// </summary>
    public IPeriodSelectorItemViewModel Create(ICloseScreenService closeScreenService,
      IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ChartFramePeriod chartFramePeriod, bool isSelected, IContext<bool> isAppliedContext)
    {
      return new PeriodSelectorItemViewModel(closeScreenService, chartFramePeriodContext, chartJsonContext,
        chartFramePeriod, isSelected, isAppliedContext, _mobileRelayCommandFactory, _favoriteChartFramePeriodPersistenceService, _dialogService,
        _isChartFramePeriodChangedToHeikinAshiService, _singularAsyncOperationFactory);
    }
  }
}
