/*
 * Runs the confirmation page shown before copying starts. The start button can run only when all
 * five checkboxes are ticked and the countdown has reached 0; until then its title shows the
 * seconds left. The caller waits on the TaskCompletionSource passed in the parameters. Execute
 * completes it with Ok, and Dispose completes it with Other if nothing was set before. Each
 * checkbox change and each countdown tick re-evaluates whether the start button can run.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.TestInstrumentation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
	/// <summary>
	/// Navigation parameters: the two texts are shown on the page, and Task is the source whose
	/// result tells the caller how the page ended.
	/// </summary>
	public sealed class StartCopyingWarningViewModelParameters : MemoryTrackingObject
	{
		public string BrokerTitle { get; set; }

		public string StrategyName { get; set; }

		public TaskCompletionSource<StartCopyingWarningResult> Task { get; set; }
	}

  
  [Export(IsSingleton = false, KnownType = typeof(IStartCopyingWarningPageViewModel))]
  [Export(IsSingleton = false, KnownType = typeof(StartCopyingWarningPageViewModel))]
  public sealed class StartCopyingWarningPageViewModel : PageViewModel<StartCopyingWarningViewModelParameters>,
    IStartCopyingWarningPageViewModel
  {

    
    private readonly IBrowserViewModelFactory _browserViewModelFactory;
    private readonly IMobileThreadSafeField<bool> _checkbox1Field;
    private readonly IMobileThreadSafeField<bool> _checkbox2Field;
    private readonly IMobileThreadSafeField<bool> _checkbox3Field;
    private readonly IMobileThreadSafeField<bool> _checkbox4Field;
    private readonly IMobileThreadSafeField<bool> _checkbox5Field;
    private readonly IStartCopyingCountDown _countDown;
    private readonly INavigationService _navigationService;
    private readonly ICalculatedField<string> _stickyButtonTitleField;
    private string? _brokerTitle;
    private bool _isDisposed;
    /// <summary>
    /// Set by the first Execute so that later taps on the start button do nothing.
    /// </summary>
    private bool _isExecuted;
    

    private string? _strategyName;

    public StartCopyingWarningPageViewModel(
      IMainThreadDispatcher mainThreadDispatcher,
      IPrivateCancellationTokenFactory privateCancellationTokenFactory,
      IFactory<IStartCopyingCountDown> startCopyingCountDownFactory,
      IMobileRelayCommandFactory mobileRelayCommandFactory,
      INavigationService navigationService,
      IBrowserViewModelFactory browserViewModelFactory,
      IValidationAdapterFactory validationAdapterFactory
    ) : base(
      mainThreadDispatcher,
      privateCancellationTokenFactory,
      EmptyValidator.Instance,
      validationAdapterFactory
    )
    {
      _navigationService = navigationService;
      _browserViewModelFactory = browserViewModelFactory;

      // Every checkbox change calls RefreshCommandCanExecute, so the start button checks
      // CanExecute again.
      _checkbox1Field = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshCommandCanExecute);
      _checkbox2Field = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshCommandCanExecute);
      _checkbox3Field = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshCommandCanExecute);
      _checkbox4Field = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshCommandCanExecute);
      _checkbox5Field = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshCommandCanExecute);

      // Each page gets its own countdown. The handler is attached before StartAsync, and the
      // returned task is not awaited, so counting goes on while the constructor continues.
      _countDown = startCopyingCountDownFactory.Create();
      _countDown.Updated += OnCountDownUpdated;
      _countDown.StartAsync();

      _stickyButtonTitleField = CalculatedFields.CreateCalculatedField(
        this,
        nameof(StickyButtonTitle),
        CalculateStickyButtonTitle
      );

      // Execute runs only while CanExecute holds.
      StickyButtonCommand = mobileRelayCommandFactory.Create(Execute, CanExecute);

      // Each toggle command flips its checkbox, and the checkbox change in turn refreshes the
      // start button's state.
      ToggleCheckbox1 = mobileRelayCommandFactory.Create(() =>
      {
        Checkbox1 = !Checkbox1;
      });

      ToggleCheckbox2 = mobileRelayCommandFactory.Create(() =>
      {
        Checkbox2 = !Checkbox2;
      });

      ToggleCheckbox3 = mobileRelayCommandFactory.Create(() =>
      {
        Checkbox3 = !Checkbox3;
      });

      ToggleCheckbox4 = mobileRelayCommandFactory.Create(() =>
      {
        Checkbox4 = !Checkbox4;
      });

      ToggleCheckbox5 = mobileRelayCommandFactory.Create(() =>
      {
        Checkbox5 = !Checkbox5;
      });

      ShowEulaCommand = mobileRelayCommandFactory.Create(ShowEula);
    }

    /// <summary>
    /// Null until InitializeAsync copies it from the parameters, and null again once Execute or
    /// Dispose has completed it.
    /// </summary>
    private TaskCompletionSource<StartCopyingWarningResult>? TaskCompletionSource { get; set; }

    public IMobileCommand StickyButtonCommand { get; }

    public IMobileCommand ShowEulaCommand { get; }

    public bool Checkbox1
    {
      get => _checkbox1Field.Get();
      set => _checkbox1Field.Set(value);
    }

    public bool Checkbox2
    {
      get => _checkbox2Field.Get();
      set => _checkbox2Field.Set(value);
    }

    public bool Checkbox3
    {
      get => _checkbox3Field.Get();
      set => _checkbox3Field.Set(value);
    }

    public bool Checkbox4
    {
      get => _checkbox4Field.Get();
      set => _checkbox4Field.Set(value);
    }

    public bool Checkbox5
    {
      get => _checkbox5Field.Get();
      set => _checkbox5Field.Set(value);
    }

    public IMobileCommand ToggleCheckbox1 { get; }
    public IMobileCommand ToggleCheckbox2 { get; }
    public IMobileCommand ToggleCheckbox3 { get; }
    public IMobileCommand ToggleCheckbox4 { get; }
    public IMobileCommand ToggleCheckbox5 { get; }

    public string? BrokerTitle
    {
      get => _brokerTitle;
      private set => SetProperty(ref _brokerTitle, value);
    }

    public string? StrategyName
    {
      get => _strategyName;
      private set => SetProperty(ref _strategyName, value);
    }

    public string StickyButtonTitle => _stickyButtonTitleField.Value;

    public override string Title => MobileStrings.StartCopying;

    public override string AnalyticScreenId => "StartCopyingWarning";

    private void ShowEula()
    {
      // Opens the license text in an in-app browser page with a localized title.
      var browserViewModel = _browserViewModelFactory.Create("https://www.eula-vendor.example/eula.mobile", MobileStrings.MirinexEula);
      _navigationService.Push(browserViewModel);
    }

    private void Execute()
    {
      if (_isExecuted)
      {
        return;
      }

      _isExecuted = true;

      // Ok is set before the page closes. If closing disposes the page, Dispose's
      // TrySetResult(Other) has no effect on the already completed source.
      TaskCompletionSource?.TrySetResult(StartCopyingWarningResult.Ok);

      _navigationService.TryDisposeAndClose(this);

      TaskCompletionSource = null;
    }

    /// <summary>
    /// For example, with all five boxes ticked and Value at 3 this returns false, and it becomes
    /// true once the countdown reaches 0. A single unticked box keeps it false at any count.
    /// </summary>
    private bool CanExecute()
    {
      return
        Checkbox1 &&
        Checkbox2 &&
        Checkbox3 &&
        Checkbox4 &&
        Checkbox5 &&
        _countDown.Value == 0;
    }

    private void RefreshCommandCanExecute()
    {
      StickyButtonCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// With Value 7 the title is the start text followed by "(7 ", the seconds word and a closing
    /// bracket. At 0 it is the start text alone.
    /// </summary>
    private string CalculateStickyButtonTitle()
    {
      if (_countDown.Value == 0)
      {
        return MobileStrings.StartCopying;
      }

      return $"{MobileStrings.StartCopying} ({_countDown.Value} {MobileStrings.Sec})";
    }

    /// <summary>
    /// Each tick changes the title and, once the count reaches 0, whether the start button can run.
    /// </summary>
    private void OnCountDownUpdated()
    {
      _stickyButtonTitleField.Refresh();
      RefreshCommandCanExecute();
    }

    protected override async Task InitializeAsync(
      StartCopyingWarningViewModelParameters parameters,
      IPublicCancellationToken cancellationToken
    )
    {
      // The values are copied only after the base initialization has completed.
      await base.InitializeAsync(parameters, cancellationToken);
      BrokerTitle = parameters.BrokerTitle;
      StrategyName = parameters.StrategyName;
      TaskCompletionSource = parameters.Task;
    }
    public override void Dispose()
    {
      // A second call does nothing.
      if (_isDisposed)
      {
        return;
      }

      _isDisposed = true;

      _countDown.Updated -= OnCountDownUpdated;

      _checkbox1Field.Dispose();
      _checkbox2Field.Dispose();
      _checkbox3Field.Dispose();
      _checkbox4Field.Dispose();
      _checkbox5Field.Dispose();
      _countDown.Dispose();
      StickyButtonCommand.Dispose();
      // If the page closes without Execute, the waiting caller still gets a result, Other.
      // TrySetResult leaves an Ok that was already set unchanged.
      TaskCompletionSource?.TrySetResult(StartCopyingWarningResult.Other);
      TaskCompletionSource = null;
      ToggleCheckbox1.Dispose();
      ToggleCheckbox2.Dispose();
      ToggleCheckbox3.Dispose();
      ToggleCheckbox4.Dispose();
      ToggleCheckbox5.Dispose();
      ShowEulaCommand.Dispose();

      base.Dispose();
    }
  }
}
