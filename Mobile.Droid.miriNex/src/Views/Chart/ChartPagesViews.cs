/*
 * Chart pages and dialogs that share the generic list_page layout: a text, an edit field, three
 * buttons and a list. ChartListPageView hides the optional parts when its layout is created. Its
 * Text, EditText and Button accessors show a part again whenever a subclass uses it, so a page
 * shows exactly what its bindings touch. Each page sets a row template selector or a single row
 * kind on the list in OnLayoutCreated, and gives the list its items in CreateBindings. The dialogs
 * derive from BaseDialogFragment instead, which has no such hiding, so they hide the edit field
 * and label their buttons themselves.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Tools.Chart;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>A page of the chart with a text, a field, up to three buttons and a list (layout list_page); what a page does not use stays hidden.</summary>
    public abstract class ChartListPageView<TViewModel> : BaseFullScreenFragment<TViewModel>
    {
        protected override int LayoutId => Resource.Layout.list_page;

        /// <summary>
        /// Reading these accessors has a side effect: each access makes the view visible, so even a
        /// look-up done only to bind it shows it.
        /// </summary>
        protected TextView Text => Shown(FindViewById<TextView>(Resource.Id.ListPage_Text));
        protected EditText EditText => Shown(FindViewById<EditText>(Resource.Id.ListPage_EditText));
        /// <summary>
        /// The list itself is never hidden.
        /// </summary>
        protected DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.ListPage_List);

        protected Button Button(int number, string text)
        {
            // 1 and 2 pick the first two buttons, and any other number picks the third, so
            // Button(0, ...) and Button(4, ...) both return the third. The label is set on every
            // call.
            var button = Shown(FindViewById<Button>(number == 1 ? Resource.Id.ListPage_Button1 : number == 2 ? Resource.Id.ListPage_Button2 : Resource.Id.ListPage_Button3));
            button.Text = text;
            return button;
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // All five ids must exist in whatever layout is in use, since each is looked up and
            // hidden without a null check. The list is left as it is.
            foreach (var id in new[] { Resource.Id.ListPage_Text, Resource.Id.ListPage_EditText, Resource.Id.ListPage_Button1, Resource.Id.ListPage_Button2, Resource.Id.ListPage_Button3 })
            {
                FindViewById<View>(id).Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Returns the view it was given, so showing it can be chained into an expression.
        /// </summary>
        private static T Shown<T>(T view) where T : View
        {
            view.Visibility = ViewStates.Visible;
            return view;
        }
    }

    /// <summary>Add indicator: the indicators by group, or those whose name has the filter's text; a row adds its indicator to the chart.</summary>
    public class AddIndicatorView : ChartListPageView<IAddIndicatorViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Groups show their name and an Open button that runs ToggleIsExpandedCommand.
            // Indicators show their name and an Add button that runs SelectCommand.
            List.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IAddIndicatorGroupViewModel>(vm => vm.Name, null, vm => vm.ToggleIsExpandedCommand, "Open")
                .Row<IIndicatorItemViewModelBase>(vm => vm.Name, null, vm => vm.SelectCommand, "Add"));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAddIndicatorViewModel>, IAddIndicatorViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Button(1, "Clear") both shows and labels the first button. Both ItemsSource bindings
            // apply the same rule: the filtered list when IsFilteredListVisible is true, the
            // grouped list otherwise. The first binding reacts to the flag and the second to a new
            // GroupedIndicators, each reading the other value from DataContext. For example, if
            // GroupedIndicators is replaced while the flag is true, the list keeps
            // FilteredIndicators. The IEnumerable cast gives both branches of the conditional one
            // type.
            bindingSet.BindProperty(EditText, v => v.Text, vm => vm.FilterText, BindingMode.TwoWay)
                      .BindClick(Button(1, "Clear"), vm => vm.ClearFilterCommand)
                      .BindOneWayNullifyOnDispose(List, (v, filtered) => v.ItemsSource = filtered ? (System.Collections.IEnumerable)DataContext.FilteredIndicators : DataContext.GroupedIndicators,
                          vm => vm.IsFilteredListVisible)
                      // The lists are made when the page initializes, after the view is bound.
                      .BindOneWayNullifyOnDispose(List, (v, grouped) => v.ItemsSource = DataContext.IsFilteredListVisible ? (System.Collections.IEnumerable)DataContext.FilteredIndicators : grouped,
                          vm => vm.GroupedIndicators);
        }
    }

    /// <summary>
    /// The chart's indicators with their parameters; a row removes its indicator, a tap on it opens or closes its
    /// parameters, whose numbers are edited in their fields.
    /// </summary>
    public class IndicatorCollectionView : ChartListPageView<IIndicatorCollectionViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Indicator rows show their parameters as the second value, remove the indicator with
            // their button, and pass a tap to ToggleIsExpandedCommand (the fifth argument). Groups
            // can be removed. The on-chart group shows the Chart label and can be pinned, and the
            // create-new-group row shows only the Panel label. Integer and double number
            // parameters use the number_parameter_row layout with NumberParameterRowViewHolder.
            // The last row kind takes any object and shows the item itself.
            List.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IIndicatorItemViewModel>(vm => vm.Name, vm => vm.Parameters, vm => vm.RemoveCommand, "Remove", vm => vm.ToggleIsExpandedCommand)
                .Row<IIndicatorGroupViewModel>(vm => vm.Name, null, vm => vm.RemoveCommand, "Remove")
                .Row<IOnChartIndicatorGroupViewModel>(vm => MobileStrings.Chart, null, vm => vm.TogglePinCommand, "Pin")
                .Row<ICreateNewIndicatorGroupViewModel>(vm => MobileStrings.Panel)
                .Row<INumberParameterViewModel<int>>(Resource.Layout.number_parameter_row, (view, context) => new NumberParameterRowViewHolder<int>(view, context))
                .Row<INumberParameterViewModel<double>>(Resource.Layout.number_parameter_row, (view, context) => new NumberParameterRowViewHolder<double>(view, context))
                .Row<INamedParameterViewModel>(vm => vm.Name)
                .Row<object>(vm => vm));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IIndicatorCollectionViewModel>, IIndicatorCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.Indicators);
        }
    }

    /// <summary>The chart's settings page: each option with its state; a row's button switches an option or chooses its value.</summary>
    public class ChartOptionsPageView : ChartListPageView<IChartOptionsPageViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each row shows the option's name with its current state and a button. On/off options
            // show IsSelected and run ClickCommand; list options show SelectedOption and run
            // ChooseOptionCommand.
            List.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IChartBooleanOptionViewModel>(vm => vm.Name, vm => vm.IsSelected, vm => vm.ClickCommand, "Switch")
                .Row<IChartListOptionViewModel>(vm => vm.Name, vm => vm.SelectedOption, vm => vm.ChooseOptionCommand, "Choose"));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartOptionsPageViewModel>, IChartOptionsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.ChartOptionListViewModel.OptionsList);
        }
    }

    /// <summary>The chart's drawings; a row removes or locks its drawing.</summary>
    public class DrawingCollectionView : ChartListPageView<IDrawingCollectionViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Drawing rows show the title, with IsLocked as the second value, and a Remove button.
            // The last row kind shows any other item as itself.
            List.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IDrawingViewModel>(vm => vm.Title, vm => vm.IsLocked, vm => vm.RemoveCommand, "Remove")
                .Row<INamedParameterViewModel>(vm => vm.Name)
                .Row<object>(vm => vm));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDrawingCollectionViewModel>, IDrawingCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.DrawingCollection);
        }
    }

    /// <summary>A drawing's levels (such as a Fibonacci retracement's).</summary>
    public class DrawingLevelsListView : ChartListPageView<IDrawingLevelsListViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A single row kind serves the whole list, with no selector; each row shows the level
            // view model itself as its text.
            TextRowViewHolder<IDrawingLevelViewModel>.Use(List, vm => vm);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDrawingLevelsListViewModel>, IDrawingLevelsListViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.Levels);
        }
    }

    /// <summary>The standard colours in rows; a colour is chosen by its button, then applied.</summary>
    public class StandardColorPickerView : ChartListPageView<IStandardColorPickerPageViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each colour row shows its Argb value and whether it is selected, with a Choose
            // button that runs SelectCommand.
            TextRowViewHolder<IColorViewModel>.Use(List, vm => vm.Argb, vm => vm.IsSelected, vm => vm.SelectCommand, "Choose");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStandardColorPickerPageViewModel>, IStandardColorPickerPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The rows of colours are flattened into one list, row after row: two rows of three
            // colours give six items, with the first row's three first. ToList takes a copy when
            // the picker changes, so later changes inside Rows do not show until the picker is set
            // again. A null picker clears the list. Only buttons 1 and 2 are used, so the third
            // stays hidden.
            bindingSet.BindOneWayNullifyOnDispose(List, (v, picker) => v.ItemsSource = picker?.Rows.SelectMany(row => row.Colors).ToList(), vm => vm.StandardColorPickerViewModel)
                      .BindClick(Button(1, "Apply"), vm => vm.ApplyCommand)
                      .BindClick(Button(2, "Cancel"), vm => vm.CancelCommand);
        }
    }

    /// <summary>
    /// The custom colour picker: the hue scale and the colour area, both in the scale's colour, where a touch picks the
    /// hue (across the scale) or the shade (across the area towards the colour, down it towards black), and the current
    /// colour; apply, cancel, or back to the standard colours.
    /// </summary>
    public class CustomColorPickerView : ChartListPageView<ICustomColorPickerPageViewModel>
    {
        /// <summary>
        /// Uses its own layout, which must still contain the list_page ids that the base class
        /// hides and that Button looks up.
        /// </summary>
        protected override int LayoutId => Resource.Layout.custom_color_picker_page;

        private ImageView Scale => FindViewById<ImageView>(Resource.Id.CustomColorPicker_Scale);
        private ImageView Area => FindViewById<ImageView>(Resource.Id.CustomColorPicker_Area);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The scale takes only the horizontal position as its value; the area takes both
            // positions.
            Scale.Touch += (sender, e) => Pick(Scale, e, (picker, x, y) => picker.ColorScalePosition = x);
            Area.Touch += (sender, e) => Pick(Area, e, (picker, x, y) => picker.ColorAreaPosition = new Point(x, y));
        }

        /// <summary>Where the finger is, as 0..1 across and down the view.</summary>
        private void Pick(View view, View.TouchEventArgs e, Action<IColorAreaViewModel, double, double> pick)
        {
            if (DataContext?.CustomColorPickerViewModel?.ColorAreaViewModel is { } picker)
            {
                pick(picker, Math.Clamp(e.Event.GetX() / view.Width, 0, 1), Math.Clamp(e.Event.GetY() / view.Height, 0, 1));
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The scale and the area are tinted with the picker's main colour, and the
            // current-colour swatch with CurrentArgb, each converted by ArgbToColorConverter. All
            // three buttons are shown.
            bindingSet.BindImageTintFromColor(Scale, vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.MainArgb, ArgbToColorConverter.Instance)
                      .BindImageTintFromColor(Area, vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.MainArgb, ArgbToColorConverter.Instance)
                      .BindImageTintFromColor(FindViewById<ImageView>(Resource.Id.CustomColorPicker_Current), vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.CurrentArgb, ArgbToColorConverter.Instance)
                      .BindClick(Button(1, "Apply"), vm => vm.ApplyCommand)
                      .BindClick(Button(2, "Cancel"), vm => vm.CancelCommand)
                      .BindClick(Button(3, "Standard colours"), vm => vm.SwitchToStandardColorPickerCommand);
        }
    }

    /// <summary>Whether a new drawing takes the last drawn shape's set-up or the default one.</summary>
    public class ChartDrawingsSetUpSwitcherDialogFragment : BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>
    {
        /// <summary>
        /// Reuses list_page but derives from BaseDialogFragment, so nothing is hidden for it
        /// beforehand.
        /// </summary>
        protected override int LayoutId => Resource.Layout.list_page;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>, IChartDrawingsSetUpSwitcherViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The edit field is hidden and the buttons labelled here, inside CreateBindings, since
            // Localize and CreateBindings are BaseDialogFragment's only hooks that get the view.
            // The list is left unbound.
            FindViewById<View>(Resource.Id.ListPage_EditText).Visibility = ViewStates.Gone;
            FindViewById<Button>(Resource.Id.ListPage_Button1).Text = "Drawn shape's set-up";
            FindViewById<Button>(Resource.Id.ListPage_Button2).Text = "Default set-up";
            FindViewById<Button>(Resource.Id.ListPage_Button3).Text = "OK";
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.ListPage_Text), vm => vm.DescriptionText)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button1), vm => vm.DrawingShapeCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button2), vm => vm.DefaultShapeCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button3), vm => vm.SubmitCommand);
        }
    }

    /// <summary>The chart tutorial: the slide's subtitle, previous, next or done, and skip.</summary>
    public class ChartTutorialDialogFragment : BaseDialogFragment<IChartTutorialDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.list_page;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IChartTutorialDialogFragmentViewModel>, IChartTutorialDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Button 2 is not labelled here; its text comes from NextOrDoneButtonText. Buttons 1
            // and 3 get fixed labels.
            FindViewById<View>(Resource.Id.ListPage_EditText).Visibility = ViewStates.Gone;
            FindViewById<Button>(Resource.Id.ListPage_Button1).Text = "Previous";
            FindViewById<Button>(Resource.Id.ListPage_Button3).Text = "Skip";
            // The subtitle comes from the selected slide. When the selection is null or is not an
            // IChartTutorialSlideViewModel, the text is set to null. Buttons 1 and 3 are shown or
            // hidden by the tutorial view model's flags. Button 3 runs SkipOrDoneCommand under the
            // Skip label.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.ListPage_Text), (v, slide) => v.Text = (slide as IChartTutorialSlideViewModel)?.Subtitle,
                          vm => vm.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel)
                      .BindVisibility(FindViewById<Button>(Resource.Id.ListPage_Button1), vm => vm.ChartTutorialViewModel.IsPreviousButtonVisible)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button1), vm => vm.ChartTutorialViewModel.PreviousCommand)
                      .BindText(FindViewById<Button>(Resource.Id.ListPage_Button2), vm => vm.ChartTutorialViewModel.NextOrDoneButtonText)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button2), vm => vm.ChartTutorialViewModel.NextOrDoneCommand)
                      .BindVisibility(FindViewById<Button>(Resource.Id.ListPage_Button3), vm => vm.ChartTutorialViewModel.IsSkipOrDoneButtonVisible)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button3), vm => vm.ChartTutorialViewModel.SkipOrDoneCommand);
        }
    }

    /// <summary>The offer of the chart tutorial: its title, start, later and no thanks.</summary>
    public class ChartTutorialConfirmationDialogFragment : BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.list_page;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>, IChartTutorialConfirmationDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Follows the same pattern as the dialogs above: the edit field is hidden and the
            // three buttons get fixed labels, then the title text and the three commands are
            // bound.
            FindViewById<View>(Resource.Id.ListPage_EditText).Visibility = ViewStates.Gone;
            FindViewById<Button>(Resource.Id.ListPage_Button1).Text = "Start";
            FindViewById<Button>(Resource.Id.ListPage_Button2).Text = "Later";
            FindViewById<Button>(Resource.Id.ListPage_Button3).Text = "No thanks";
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.ListPage_Text), vm => vm.Title)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button1), vm => vm.StartCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button2), vm => vm.LaterCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.ListPage_Button3), vm => vm.NoThanksCommand);
        }
    }
}
