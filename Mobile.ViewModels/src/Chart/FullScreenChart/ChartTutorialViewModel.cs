/*
 * Drives the chart tutorial carousel: it loads the slides from the list factory and keeps the
 * selected slide in a thread-safe field. Button visibility and the Next/Done caption are
 * recomputed from that selection. Next and Previous move the selection by index. Done and Skip
 * both end in FinishTutorial, which reports whether the last slide was ever reached, marks the
 * tutorial as shown, runs the caller's finish action and shows a closing notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart;

[Export(
    InstanceKind.Instance,
    new[] { typeof(IChartTutorialViewModel) })]
public sealed class ChartTutorialViewModel : ViewModel, IChartTutorialViewModel, INotifyPropertyChanged, IDisposable
{
    private readonly Action _finishAction;

    private readonly IAnalyticService _analyticService;
    private readonly IChartTutorialPersistenceService _chartTutorialPersistenceService;
    private readonly IMobileThreadSafeField<ITabViewModel?> _selectedChartTutorialSlideViewModelField;
    private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
    private readonly IEnumerable<ITabViewModel?> _tabViewModels;
    // A sticky flag: it is set once the last slide is selected and never cleared, so going back
    // afterwards still counts the tutorial as finished rather than skipped.
    private bool _isLastSlideAchieved;

    private bool _isPreviousButtonVisible;
    private string _nextOrDoneButtonText = "";
    private bool _skipOrDoneButtonVisible;

    public ChartTutorialViewModel(
        Action finishAction,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IChartTutorialSlideViewModelListFactory chartTutorialSlideViewModelListFactory,
        ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
        IAnalyticService analyticService,
        IChartTutorialPersistenceService chartTutorialPersistenceService,
        IUIThreadCollectionFactory uiThreadCollectionFactory)
    {
        _finishAction = finishAction;
        _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
        _analyticService = analyticService;
        _chartTutorialPersistenceService = chartTutorialPersistenceService;
        _tabViewModels = chartTutorialSlideViewModelListFactory.Create();
        Items = uiThreadCollectionFactory.Create(_tabViewModels);
        // Starts on the first slide and hands UpdateButtonsState to the field, so the button state
        // and the last-slide flag follow the selection.
        _selectedChartTutorialSlideViewModelField = MobileThreadSafeFields.CreateMutable(this, _tabViewModels.First(), UpdateButtonsState);

        NextOrDoneCommand = mobileRelayCommandFactory.Create(() =>
        {
            // On the last slide this button reads Done and closes the tutorial; on any other slide
            // it moves forward one slide.
            if (IsLastPage)
            {
                FinishTutorial();
            }
            else
            {
                CurrentSlideIndex++;
            }
        }, null, true);

        PreviousCommand = mobileRelayCommandFactory.Create(() =>
        {
            CurrentSlideIndex--;
        }, null, true);

        SkipOrDoneCommand = mobileRelayCommandFactory.Create(FinishTutorial, null, true);

        // Sets the starting button state explicitly: on the first of several slides, Previous is
        // hidden, Skip is visible and the caption is Next.
        UpdateButtonsState();
    }

    // Both checks compare the selected slide by reference with the ends of the list, so they rely
    // on the selection being an element of _tabViewModels.
    private bool IsLastPage => SelectedChartTutorialSlideViewModel == _tabViewModels.Last();
    private bool IsFirstPage => SelectedChartTutorialSlideViewModel == _tabViewModels.First();

    private int CurrentSlideIndex
    {
        // The index is found by searching the list for the selected slide; the setter maps an
        // index back to a slide and ignores negative values.
        get => _tabViewModels.IndexOf(SelectedChartTutorialSlideViewModel);
        set
        {
            if (value < 0 || value > _tabViewModels.Count())
            {
                return;
            }

            SelectedChartTutorialSlideViewModel = _tabViewModels.ElementAt(value);
        }
    }

    public ITabViewModel? SelectedChartTutorialSlideViewModel
    {
        get => _selectedChartTutorialSlideViewModelField.Get();
        set => _selectedChartTutorialSlideViewModelField.Set(value);
    }

    public IUIThreadCollection<ITabViewModel> Items { get; }

    public IMobileCommand NextOrDoneCommand { get; }

    public IMobileCommand PreviousCommand { get; }

    public IMobileCommand SkipOrDoneCommand { get; }

    public bool IsSkipOrDoneButtonVisible
    {
        get => _skipOrDoneButtonVisible;
        private set
        {
            _skipOrDoneButtonVisible = value;
            RaisePropertyChanged();
        }
    }

    public bool IsPreviousButtonVisible
    {
        get => _isPreviousButtonVisible;
        private set
        {
            _isPreviousButtonVisible = value;
            RaisePropertyChanged();
        }
    }

    public string NextOrDoneButtonText
    {
        get => _nextOrDoneButtonText;
        private set
        {
            _nextOrDoneButtonText = value;
            RaisePropertyChanged();
        }
    }

    private void SetIsLastSlideAchieved()
    {
        _isLastSlideAchieved |= IsLastPage;
    }

    private void FinishTutorial()
    {
        // Reaching the last slide at any point counts as finished; closing before that is reported
        // as skipped with the Close method.
        if (_isLastSlideAchieved)
        {
            _analyticService.Track(new ChartTutorialFinished());
        }
        else
        {
            _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Close));
        }

        // Persisted before the finish action runs, so the tutorial is recorded as shown whichever
        // button ended it.
        _chartTutorialPersistenceService.IsShown = true;
        _finishAction();

        _singleStatePopupNotificationFactory
            .CreateInformation(
                MobileStrings.EnjoyYourChartTradingExperience,
                MobileStrings.IfNeededYouCanAlwaysAccessTheTooltipsAgainInChartSettings)
            .Show();
    }

    private void UpdateButtonsState()
    {
        SetIsLastSlideAchieved();

        IsPreviousButtonVisible = !IsFirstPage;
        IsSkipOrDoneButtonVisible = !IsLastPage;
        // Example: with 12 slides, selecting index 11 hides Skip, shows Previous and sets the
        // caption to Done; selecting index 0 hides Previous.
        NextOrDoneButtonText = IsLastPage
            ? MobileStrings.Done
            : MobileStrings.Next;
    }

    public void Dispose()
    {
        NextOrDoneCommand.Dispose();
        PreviousCommand.Dispose();
        SkipOrDoneCommand.Dispose();
        Items.Dispose();
        _selectedChartTutorialSlideViewModelField.Dispose();
    }
}
