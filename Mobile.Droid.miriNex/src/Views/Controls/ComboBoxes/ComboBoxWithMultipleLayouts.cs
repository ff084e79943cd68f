/*
 * Provides a combo box that shows the selected item through its own template and opens its list in
 * a modal ListPopupWindow anchored to the control. The constructor reads XML attributes first,
 * because they pick the inflated layout and size the popup, and then hands the adapter to the
 * popup. A click opens the popup. A tap on an item comes back through the adapter's
 * ItemIndexClicked, sets SelectedItem, rebuilds the selected view and closes the popup. Detaching,
 * visibility changes and the application being deactivated all close the popup.
 */
using Core.Binding.Extensions;
namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    using System;
    using System.Linq;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Core.Tools.Extensions;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Extensions;
    using Mobile.Droid.Infrastructure.Application;

    [Register("mirinex.ComboBoxWithMultipleLayouts")]
    public class ComboBoxWithMultipleLayouts : AndroidX.ConstraintLayout.Widget.ConstraintLayout
    {
        private const double HorizontalOffsetCoefficient = 0.065;
        private const double VerticalOffsetCoefficient = 0.5;
        private const double FullscreenPaddingCoefficient = 0.15;

        private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger =
            Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(
                className: "ComboBoxWithMultipleLayouts");

        /// <summary>
        /// Resolved in the constructor, whose Deactivated event closes any open popup until the
        /// view is detached.
        /// </summary>
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;

        private GravityFlags _arrowImageViewGravity;

        private float? _dropDownHorizontalOffset;

        private float? _dropDownWidth;

        private bool _isUnderlined;

        private ListPopupWindow _listPopupWindow;

        private bool _occupyAllWidthSpaceWithSpacer;

        private object _selectedItem;

        /// <summary>
        /// Layout resource id read from the selectedTemplate attribute, or 0 when the attribute is
        /// absent, and handed to the adapter when the selected view is built.
        /// </summary>
        private int _selectedTemplateId;

        private BaseListItemView _selectedView;

        private bool _useFullScreenDialog;

        /// <summary>
        /// Last segment of this view's resource name, used only to tag log lines; stays null when
        /// the view has no id.
        /// </summary>
        private string _idName;

        /// <summary>
        /// Guards the Click subscription so that repeated rebuilds of the selected view add OnClick
        /// only once per attachment.
        /// </summary>
        private bool _isClickSubscribed;

        public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs) : this(context: context, attrs: attrs, adapter: new ComboBoxWithMultipleLayoutsAdapter(context))
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor1");
        }

        protected ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs, ComboBoxWithMultipleLayoutsAdapter adapter)
            : base(context, attrs)
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor2 started");

            // GetResourceName returns the form package:type/entry, so splitting on '/' and taking
            // the last part yields the entry; for example app:id/comboBox gives comboBox.
            string s = Id != View.NoId ? Resources.GetResourceName(Id) : null;

            if (s != null)
            {
                _idName = s.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Last();
            }

            Adapter = adapter;

            // Attributes must be read before inflating, because the spacer flag chooses the layout
            // and the width, offset and full-screen flags shape the popup; SetupBottomLine in turn
            // needs the inflated layout to find the line.
            ProcessAttributes(context: context, attrs: attrs);
            int layoutId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.FillContentComboBoxWith2LayoutsContent : Resource.Layout.FillContentComboBoxWith2LayoutsContentLayout;
            LayoutInflater.From(Context).NotNull().Inflate(layoutId, this, true);
            SetupPopup(context, attrs);
            SetupBottomLine();

            _listPopupWindow.SetAdapter(Adapter);

            _foregroundUIThreadApplicationState = Mobile.Domain.Application.RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

            _logger.Info("ComboBoxWithMultipleLayouts ctor2 finished");
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; none of the setup in the
        /// constructor above runs here.
        /// </summary>
        protected ComboBoxWithMultipleLayouts(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor3");
        }

        public ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

        public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
        {
            get { return Adapter.ItemTemplateSelector; }
            set { Adapter.ItemTemplateSelector = value; }
        }

        public object SelectedItem
        {
            get { return _selectedItem; }
            [UsedImplicitly]
            set
            {
                // The check is by reference, so assigning the same instance again neither rebuilds
                // the view nor raises SelectedItemChanged. For null, the old view is kept and only
                // its data context is cleared below.
                if (_selectedItem == value)
                {
                    return;
                }

                InstanceLog($"Set SelectedItem to {value.ToStringOrNullValue()}");

                _selectedItem = value;
                CreateSelectedViewIfNeeded();
                if (_selectedView != null)
                {
                    _selectedView.DataContext = _selectedItem;
                }

                SelectedItemChanged?.Raise();
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            [UsedImplicitly]
            set
            {
                InstanceLog($"Set ItemsSource to {value.ToStringOrNullValue()}");
                Adapter.ItemsSource = value;
            }
        }

        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }

        [UsedImplicitly]
        public event EventHandler SelectedItemChanged;

        private void SetupDropDownArrow()
        {
            ArrowImageView.UpdateGravity(_arrowImageViewGravity);
        }

        private void SetupPopup(Context context, IAttributeSet attrs)
        {
            _logger.Info("SetupPopup");
            _listPopupWindow = new ListPopupWindow(context, attrs, Resource.Attribute.listPopupWindowStyle)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove,
            };
            if (_dropDownWidth.HasValue)
            {
                // The attribute values are truncated to int, and checked makes an out-of-range
                // value throw instead of wrapping.
                _listPopupWindow.Width = checked((int)_dropDownWidth.Value);
            }

            if (_dropDownHorizontalOffset.HasValue)
            {
                _listPopupWindow.HorizontalOffset = checked((int)_dropDownHorizontalOffset.Value);
            }

            _listPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

            // Runs last, so in full-screen mode its width and horizontal offset replace the
            // attribute values set above.
            if (_useFullScreenDialog)
            {
                SetupFullScreenDialog();
            }
        }

        private void SetupBottomLine()
        {
            BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
        }


        /// <summary>
        /// Sizes the popup to 85% of the screen in each direction and shifts it up and left from
        /// its anchor. For a 1080 by 1920 screen: width 1080 × 0.85 = 918, height 1920 × 0.85 =
        /// 1632, vertical offset −1920 × 0.5 = −960, and horizontal offset −1080 × 0.065 = −70.2,
        /// truncated to −70.
        /// </summary>
        private void SetupFullScreenDialog()
        {
            int screenHeight = Android.Content.Res.Resources.System!.DisplayMetrics!.HeightPixels;
            int screenWidth = Android.Content.Res.Resources.System.DisplayMetrics!.WidthPixels;
            _listPopupWindow.Width = checked((int)(screenWidth * (1 - FullscreenPaddingCoefficient)));
            _listPopupWindow.Height = checked((int)(screenHeight * (1 - FullscreenPaddingCoefficient)));
            _listPopupWindow.VerticalOffset = checked((int)((0 - screenHeight) * VerticalOffsetCoefficient));
            _listPopupWindow.HorizontalOffset = checked((int)((0 - screenWidth) * HorizontalOffsetCoefficient));
        }

        /// <summary>
        /// Attributes missing from the XML fall back to defaults: template id 0, all flags false
        /// and both dimensions null, and null dimensions leave the popup's own width and offset
        /// untouched.
        /// </summary>
        private void ProcessAttributes(Context context, IAttributeSet attrs)
        {
            using AndroidContextExtensions.DisposableTypedArray
                typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBoxWithMultipleLayouts);
            _selectedTemplateId = typedArray.GetResourceId(Resource.Styleable.ComboBoxWithMultipleLayouts_selectedTemplate, 0);
            string arrowImageGravityString = typedArray.GetString(Resource.Styleable.ComboBoxWithMultipleLayouts_arrowImageViewGravity);
            _arrowImageViewGravity = GravityFlagsParser.Parse(arrowImageGravityString);
            _isUnderlined = typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_isUnderlined, false);
            _dropDownWidth = typedArray.GetNullableFloatDimension(Resource.Styleable.ComboBoxWithMultipleLayouts_dropDownWidth);
            _dropDownHorizontalOffset = typedArray.GetNullableFloatDimension(Resource.Styleable.ComboBoxWithMultipleLayouts_dropDownHorizontalOffset);
            _useFullScreenDialog = typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_useFullScreenDialog, false);
            _occupyAllWidthSpaceWithSpacer = typedArray.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_occupyWidthSpaceWithSpacer, false);
        }

        private void ListPopupWindowOnDismiss(object sender, System.EventArgs e)
        {
            InstanceLog($"ListPopupWindowOnDismiss, id: {_idName}");
            _listPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }

        /// <summary>
        /// Prefixes the message with this instance's hash code so that lines from several combo
        /// boxes on one screen can be told apart.
        /// </summary>
        private void InstanceLog(string message)
        {
            _logger.Info($"{GetHashCode()} {message}");
        }

        /// <summary>
        /// The adapter raises this with the tapped row's list position, which then indexes
        /// ItemsSource before the popup closes.
        /// </summary>
        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            InstanceLog($"item clicked, index: {itemIndex}");
            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        private void SetSelectedItem(int position)
        {
            // ElementAtOrDefault gives null for a position past the end, and a null element is
            // handled the same way, so SelectedItem stays unchanged and an error is logged.
            object selectedItem = ItemsSource
                .NotNull()
                .OfType<object>()
                .ElementAtOrDefault(position);

            if (selectedItem == null)
            {
                _logger.Error("selectedItem was not found in combo box with multiple layout");
                return;
            }

            SelectedItem = selectedItem;
        }

        /// <summary>
        /// Dismiss runs only when the popup is open, so several teardown paths can call this
        /// without effect on a closed popup.
        /// </summary>
        protected void ClosePopupIfShown()
        {
            InstanceLog($"{nameof(ClosePopupIfShown)}, id: {_idName}, IsShowing: {_listPopupWindow.IsShowing}");
            if (!_listPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog("Popup is shown, dismissing");
            _listPopupWindow.Dismiss();
        }

        private void OnClick(object sender, System.EventArgs e)
        {
            InstanceLog($"{nameof(OnClick)} start, id: {_idName}, Enabled: {Enabled}, IsShowing: {_listPopupWindow.IsShowing}");
            // A disabled control ignores clicks, and a click while the popup is already open does
            // not show it again.
            if (!Enabled || _listPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog($"OnClick started, id: {_idName}");

            // NotNeeded lets the popup position itself without regard to the soft keyboard, so it
            // may cover it.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;

            _logger.Info("ShowPopup");
            _listPopupWindow.Show();

            // The popup's ListView exists only after Show, so the single choice mode and the
            // selection are applied afterwards.
            _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
            int selectedPosition = ItemsSource.GetPosition(SelectedItem);
            InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, {nameof(SelectedItem)} = {SelectedItem.ToStringOrNullValue()}");
            // The current item is selected only when it is found in the source and the source has
            // at least two items; with a null source the count comparison is false.
            if (selectedPosition >= 0 && ItemsSource?.GetCount() > 1)
            {
                _listPopupWindow.SetSelection(selectedPosition);
            }

            InstanceLog($"OnClick finished, id: {_idName}");
        }

        /// <summary>
        /// Builds the selected view if an item was set before attachment, applies the arrow gravity
        /// parsed from attributes and subscribes to item taps. Each subscription is undone in
        /// OnDetachedFromWindow, so repeated attach and detach cycles add no duplicate handlers.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            InstanceLog("OnAttachedToWindow started");
            CreateSelectedViewIfNeeded();
            base.OnAttachedToWindow();
            SetupDropDownArrow();
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

            InstanceLog("OnAttachedToWindow finished");
        }

        /// <summary>
        /// Does nothing until an item is selected, and because OnClick is subscribed only here,
        /// clicks open no popup before then. Each call asks the adapter for a new view from the
        /// selected template, replaces whatever the container held and keeps the new view for later
        /// data-context updates.
        /// </summary>
        private void CreateSelectedViewIfNeeded()
        {
            if (SelectedItem == null)
            {
                return;
            }

            _logger.Info($"{nameof(CreateSelectedViewIfNeeded)} id: {_idName}");
            this._selectedView = this.Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
            this.SelectedItemContainer.RemoveAllViews();
            this.SelectedItemContainer.AddView(this._selectedView.Content);
            if (!_isClickSubscribed)
            {
                Click += OnClick;
                _isClickSubscribed = true;
            }
        }

        /// <summary>
        /// Closes the popup and drops the subscriptions made in the constructor, OnAttachedToWindow
        /// and CreateSelectedViewIfNeeded; clearing the flag lets the next build of the selected
        /// view subscribe Click again.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            InstanceLog($"OnDetachedFromWindow started id: {_idName}");
            ClosePopupIfShown();
            Click -= OnClick;
            _isClickSubscribed = false;
            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
            Adapter.ItemIndexClicked -= AdapterOnItemIndexClicked;
            _listPopupWindow.Dismiss();
            base.OnDetachedFromWindow();
            InstanceLog("OnDetachedFromWindow finished");
        }

        private FrameLayout SelectedItemContainer
        {
            get { return this.FindViewById<FrameLayout>(Resource.Id.ComboBoxWithMultipleLayouts_selectedItemContainer); }
        }

        private ImageView ArrowImageView
        {
            get { return this.FindViewById<ImageView>(Resource.Id.ComboBoxWithMultipleLayouts_arrowImageView); }
        }


        private View BottomLine
        {
            get { return this.FindViewById<View>(Resource.Id.ComboBoxWithMultipleLayouts_bottomLine); }
        }

        /// <summary>
        /// Any visibility change reported for this view or an ancestor closes an open popup.
        /// </summary>
        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            if (_listPopupWindow.IsShowing)
            {
                _listPopupWindow.Dismiss();
            }
        }
    }
}
