/*
 * Hosts a chart whose indicator panels scroll in a recycler, and lets the main panel either sit as
 * that recycler's header or, when pinned, live as a separate view inside a holder layout. The
 * bindings created in CreateBindings copy the pinned flag, the resizing flag and two height
 * fractions from the view model into this view's properties. Those setters rebuild or resize the
 * holder, and each height is the view's current pixel height times the fraction. The base class
 * ties the size controller's lifetime to window attachment and data context changes. On attach the
 * base first creates controllers and then this class rebuilds a pinned panel that was torn down on
 * detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Panels;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("mirinex.ChartView")]
    public class ChartView : ChartViewWithInnerControllers<ChartView, IChartViewModel>, IViewWithSize
    {
        private bool _isMainPanelPined;
        /// <summary>
        /// Live height fraction, applied only while a resize is in progress; for example 0.4 on a
        /// 1000-pixel-tall view gives a 400-pixel holder.
        /// </summary>
        private decimal _mainPanelHeightPercentageDuringResizing;
        /// <summary>
        /// Persisted height fraction, applied when pinning, when the view's size changes and
        /// whenever a new value arrives outside of resizing.
        /// </summary>
        private decimal _mainPanelHeightPercentageFromStorage;
        private MainPanelView _mainPanelView;
        private SizeController _sizeController;
        private IMainPanelViewModel _mainPanelViewModel;
        private bool _isPanelResizingInProgress;

        #region Lifecycle

        public ChartView(Context context) : base(context)
        {
        }

        public ChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId { get; } = Resource.Layout.ChartView;

        #endregion

        #region Properties

        /// <summary>
        /// Pinning builds a fresh MainPanelView bound to the main panel view model, sizes and shows
        /// the holder, and forwards holder scrolls to the recycler; unpinning tears all of that
        /// down and hides the holder. The equality check keeps the view from being added twice and
        /// the Scrolled handler from being subscribed twice.
        /// </summary>
        [UsedImplicitly]
        public bool IsMainPanelPined
        {
            get => _isMainPanelPined;
            set
            {
                if (_isMainPanelPined == value)
                {
                    return;
                }

                _isMainPanelPined = value;

                if (_isMainPanelPined)
                {
                    _mainPanelView = new MainPanelView(Context);
                    // Reads DataContext directly, so pinning requires a data context to be set
                    // already.
                    _mainPanelView.DataContext = DataContext.PanelsCollectionViewModel.MainPanelViewModel;
                    MainPanelHolder.AddView(_mainPanelView);

                    // If the view has not been laid out yet, Height is 0 and the holder gets 0
                    // pixels; OnSizeChanged applies the stored fraction again once a real size is
                    // known.
                    ResetMainPanelHeight(MainPanelHeightPercentageFromStorage);

                    MainPanelHolder.Visibility = ViewStates.Visible;
                    MainPanelHolder.SetTouchableZoneWidthFromRightSide(PanelsRecyclerView.YAxisWidth);
                    // Vertical scroll deltas on the pinned holder are replayed on the recycler, so
                    // both move together.
                    MainPanelHolder.Scrolled += ScrollPanelsRecyclerView;
                }
                else
                {
                    DestroyMainPanel();
                    MainPanelHolder.Visibility = ViewStates.Gone;
                }
            }
        }

        [UsedImplicitly]
        public decimal MainPanelHeightPercentageFromStorage
        {
            get => _mainPanelHeightPercentageFromStorage;
            set
            {
                // While a resize is in progress, stored values are ignored so that they cannot
                // fight with the live drag height; a value ignored here is not applied later
                // unless it changes again.
                if (_mainPanelHeightPercentageFromStorage == value || IsPanelResizingInProgress)
                {
                    return;
                }

                _mainPanelHeightPercentageFromStorage = value;

                ResetMainPanelHeight(value);
            }
        }

        [UsedImplicitly]
        public decimal MainPanelHeightPercentageDuringResizing
        {
            get => _mainPanelHeightPercentageDuringResizing;
            set
            {
                // Live values are dropped unless a resize is in progress.
                if (_mainPanelHeightPercentageDuringResizing == value || !IsPanelResizingInProgress)
                {
                    return;
                }

                _mainPanelHeightPercentageDuringResizing = value;

                ResetMainPanelHeight(value);
            }
        }

        [UsedImplicitly]
        public IMainPanelViewModel MainPanelViewModel
        {
            get => _mainPanelViewModel;
            set
            {
                // With no pinned panel there is nothing to receive the view model, so the value is
                // discarded and the field keeps its previous content; pinning assigns the data
                // context itself from DataContext.
                if (_mainPanelView == null)
                {
                    return;
                }

                _mainPanelView.DataContext = value;
                _mainPanelViewModel = value;
            }
        }

        /// <summary>
        /// Gates the two height setters, letting exactly one of them act at any moment.
        /// </summary>
        public bool IsPanelResizingInProgress
        {
            get => _isPanelResizingInProgress;
            [UsedImplicitly]
            set => _isPanelResizingInProgress = value;
        }

        /// <summary>
        /// Raised from OnSizeChanged; SizeController subscribes to it to push the new size into the
        /// size provider.
        /// </summary>
        public event Action SizeChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Zero is treated as "no height known" and leaves the holder untouched. Any other fraction
        /// is multiplied by the view height and truncated, so 0.333 on 1000 pixels gives 333.
        /// </summary>
        private void ResetMainPanelHeight(decimal height)
        {
            if (height == 0)
            {
                return;
            }

            var mainPanelHolderLayoutParams = MainPanelHolder.LayoutParameters;
            mainPanelHolderLayoutParams.Height = (int) (Height * height);
            // Assigning the parameters back is what makes Android apply the new height and request
            // a layout pass.
            MainPanelHolder.LayoutParameters = mainPanelHolderLayoutParams;
        }

        private void ScrollPanelsRecyclerView(float delta)
        {
            // The scroll is posted to run later on the UI thread, and the float delta is
            // truncated, so a delta of 0.7 scrolls by 0 pixels.
            PanelsRecyclerView.Post(() => PanelsRecyclerView.SmoothScrollBy(0, (int) delta));
        }

        private void DestroyMainPanel()
        {
            // Unsubscribes before removing views, and works when no panel exists, so it may be
            // called from both unpin and detach.
            MainPanelHolder.Scrolled -= ScrollPanelsRecyclerView;
            MainPanelHolder.RemoveAllViews();

            _mainPanelView?.Dispose();
            _mainPanelView = null;
        }

        /// <summary>
        /// Sets the recycler's header and items directly before bindings exist, then delays
        /// the rest, which is bound in CreateBindings.
        /// </summary>
        public override BindMode Prebind(IChartViewModel viewModel)
        {
            base.Prebind(viewModel);
            // The same two values are bound again in CreateBindings with nullify-on-dispose, so
            // they are cleared when the bindings go away.
            PanelsRecyclerView.HeaderDataContext = viewModel.PanelsCollectionViewModel.MainPanelViewModel;
            PanelsRecyclerView.ItemsSource = viewModel.PanelsCollectionViewModel.IndicatorPanels;

            return BindMode.Delayed;
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartView, IChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only has an effect while a pinned panel exists; see the MainPanelViewModel setter.
            bindingSet.BindProperty(this, v => v.MainPanelViewModel, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);

            bindingSet.BindOneWayNullifyOnDispose(PanelsRecyclerView, (v, value) => v.HeaderDataContext = value, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);
            bindingSet.BindOneWayNullifyOnDispose(PanelsRecyclerView, (v, value) => v.ItemsSource = value, vm => vm.PanelsCollectionViewModel.IndicatorPanels);
            // The header is the inverse of the pinned flag while the holder follows it, so the
            // main panel shows in exactly one of the two places.
            bindingSet.BindOneWay(PanelsRecyclerView, (v, value) => v.IsHeaderVisible = !value, vm => vm.PanelsCollectionViewModel.IsMainPanelPined);

            bindingSet.BindProperty(this, v => v.IsMainPanelPined, vm => vm.PanelsCollectionViewModel.IsMainPanelPined);

            bindingSet.BindProperty(this, v => v.MainPanelHeightPercentageDuringResizing, vm => vm.PanelsCollectionViewModel.MainPanelViewModel.HeightPercentageDuringResizing);
            bindingSet.BindProperty(this, v => v.IsPanelResizingInProgress, vm => vm.PanelsCollectionViewModel.MainPanelViewModel.IsPanelResizingInProgress);
            bindingSet.BindProperty(this, v => v.MainPanelHeightPercentageFromStorage, vm => vm.PanelsCollectionViewModel.MainPanelViewModel.HeightPercentageFromStorage);

            bindingSet.BindVisibility(InvalidDataWarning, vm => vm.HasInvalidDataError);
            bindingSet.BindBackgroundToArgb(InvalidDataWarning, vm => vm.ColorsViewModel.Configuration.Background);
        }

        /// <summary>
        /// The base call runs first, so controllers already exist when the pinned panel is rebuilt.
        /// </summary>
        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // The pinned main panel is destroyed on detach, so it is recreated here.
            if (_isMainPanelPined && _mainPanelView == null)
            {
                // Clearing the backing field first makes the setter's equality check pass, so the
                // panel and its holder wiring are built again.
                _isMainPanelPined = false;
                IsMainPanelPined = true;
            }
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();

            // Idempotent because the controller field is nulled after disposal, so repeating the
            // base class's disposal is harmless.
            DisposeControllersIfNeeded();
            // The pinned flag stays true here, which is what lets the next attach rebuild the
            // panel.
            DestroyMainPanel();
        }

        protected override void CreateControllersIfPossible(IChartViewModel newViewModel)
        {
            // An uninitialized view model has no usable size provider yet; a later data context
            // change or attach retries.
            if (newViewModel == null || !newViewModel.Initialized)
            {
                return;
            }

            // The controller reports the current size to the provider immediately and then follows
            // SizeChanged.
            _sizeController = new SizeController(this, newViewModel.SizeProvider);
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            // The event is raised first so the size provider holds the new size before the panel
            // height is recomputed.
            SizeChanged.Raise();

            if (IsMainPanelPined)
            {
                // The new Height is the base for the stored fraction; the reset is queued at
                // background priority on the UI thread rather than done inside the size callback.
                Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => ResetMainPanelHeight(MainPanelHeightPercentageFromStorage), DispatcherPriority.Background, PublicCancellationToken.None);
            }
        }

        protected override void DisposeControllersIfNeeded()
        {
            _sizeController?.Dispose();
            _sizeController = null;
        }

        protected override void Localize()
        {
            base.Localize();
            InvalidDataTextView.Text = MobileStrings.ChartViewModel_InvalidChartDataMessage;
        }

        #endregion

        #region Views

        /// <summary>
        /// These look the view up again on every access, with no caching.
        /// </summary>
        private ScrollByYEventProviderLayout MainPanelHolder => FindViewById<ScrollByYEventProviderLayout>(Resource.Id.mainPanelHolder);
        private ChartPanelsRecyclerView PanelsRecyclerView => FindViewById<ChartPanelsRecyclerView>(Resource.Id.panelsRecyclerView);
        private TextView InvalidDataTextView => FindViewById<TextView>(Resource.Id.invalidDataTextView);
        private LinearLayout InvalidDataWarning => FindViewById<LinearLayout>(Resource.Id.invalidDataWarning);

        #endregion

        #region IViewWithSize

        /// <summary>
        /// Explicit implementations expose the Android pixel size to SizeController.
        /// </summary>
        int IViewWithSize.Width => Width;
        int IViewWithSize.Height => Height;

        #endregion
    }

    /// <summary>
    /// Keeps the inner controllers alive only while the view is attached to a window, and rebuilds
    /// them when the data context changes during that time.
    /// </summary>
    public abstract class ChartViewWithInnerControllers<TView, TViewModel> : BindableView<TView, TViewModel> where TView : BindableView<TView, TViewModel> where TViewModel : class
    {
        /// <summary>
        /// Set only after controllers are created on attach, and cleared on detach.
        /// </summary>
        private bool _isAttached;

        protected ChartViewWithInnerControllers(Context context) : base(context)
        {
        }

        protected ChartViewWithInnerControllers(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority { get; } = InflatePriority.Low;

        protected abstract void CreateControllersIfPossible(TViewModel newViewModel);

        protected abstract void DisposeControllersIfNeeded();

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected override void OnBeforeInflate()
        {
            // Subscribing before inflation means data context changes made at any later point
            // reach OnDataContextChanged.
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            // While detached, changes are ignored; attach creates controllers from whatever data
            // context is current then.
            if (!_isAttached)
            {
                return;
            }

            // The old controllers are always disposed before new ones are made, so two controllers
            // never listen at once.
            DisposeControllersIfNeeded();
            CreateControllersIfPossible(DataContext);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            // Controllers are created before the flag is set and before the base call, so subclass
            // attach code that runs after the base call can rely on them.
            CreateControllersIfPossible(DataContext);
            _isAttached = true;
            base.OnLayoutAttachedToWindow();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            DisposeControllersIfNeeded();
            _isAttached = false;
            base.OnLayoutDetachedFromWindow();
        }
    }
}
